namespace DALVORIX.Configuration
{
    /// <summary>
    /// 配置服务
    /// </summary>
    public interface IConfigurationService
    {
        /// <summary>
        /// 按名称取得配置对象
        /// </summary>
        IConfigurationObject this[string name] { get; set; }

        /// <summary>
        /// 配置文件所在目录
        /// </summary>
        string ConfigurationPath { get; }

        void Load();

        void Save();
    }
}
