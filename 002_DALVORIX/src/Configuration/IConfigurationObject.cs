/*
 * Declares string settings that are read and written by name through an indexer.
 */
namespace DALVORIX.Configuration
{
    /// <summary>
    /// 配置对象：按名称保存的设置值
    /// </summary>
    public interface IConfigurationObject
    {
        string this[string name] { get; set; }
    }
}
