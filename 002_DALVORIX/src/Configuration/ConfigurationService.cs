/*
 * Keeps named configuration objects in a sorted in-memory table and stores them as XML in a
 * user.config file inside a folder under the user's application-data directory. The constructor
 * works out that folder and loads the file straight away. Load empties the table, then rebuilds it
 * by fetching each named entry through the indexer and letting that object read its own XML. Save
 * writes every entry back under a root element stamped with version 0.1.0.0. Both methods swallow
 * I/O errors, and a file stamped with any other version is ignored.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;

namespace DALVORIX.Configuration
{
    /// <summary>
    /// 配置服务
    /// </summary>
    public class ConfigurationService : IConfigurationService
    {

        #region Constructors

        /// <summary>
        /// 初始化该类的一个实例
        /// </summary>
        /// <param name="configurationPath">配置文件保存路径</param>
        public ConfigurationService(string configurationPath)
        {
            string directoryPath;
            directoryPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Path.Combine returns configurationPath unchanged when it is rooted; a relative value
            // such as MyApp\Settings becomes a folder of that name under the roaming
            // application-data directory.
            this.configurationPath = Path.Combine(directoryPath, configurationPath);

            Load();
        }
        #endregion

        #region Methods

        /// <summary>
        /// 读
        /// </summary>
        public void Load()
        {
            // Clearing first means a missing file, a read error, a version mismatch or a parse
            // failure all leave an empty table, never entries left over from an earlier load.
            configurations.Clear();
            try
            {
                if (File.Exists(ConfigurationFileName))
                {
                    using (FileStream fs = File.OpenRead(ConfigurationFileName))
                    {
                        using (XmlReader reader = XmlReader.Create(fs))
                        {
                            try
                            {
                                if (reader.IsStartElement("ConfigurationService"))
                                {
                                    Version version = new Version(reader.GetAttribute("Version"));
                                    if (version == this.version)
                                    {
                                        reader.ReadStartElement("ConfigurationService");
                                        // The loop stops at the first element not named
                                        // ConfigurationObject; ReadEndElement then expects the
                                        // root's closing tag, and if anything else is there the
                                        // XmlException is caught and the entries read so far are
                                        // kept.
                                        while (reader.IsStartElement("ConfigurationObject"))
                                        {
                                            string name = reader.GetAttribute("Name");
                                            // A self-closing entry is read past without using the
                                            // indexer, so its name is not added to the table and
                                            // is gone after the next Save.
                                            if (reader.IsEmptyElement)
                                            {
                                                reader.ReadStartElement("ConfigurationObject");
                                            }
                                            else
                                            {
                                                 // The indexer creates the object for this name, or
                                                 // returns the one made by an earlier entry of the
                                                 // same name, and that object's Load must stop at the
                                                 // entry's closing tag so ReadEndElement below
                                                 // matches.
                                                 reader.ReadStartElement("ConfigurationObject");
                                                 ((ConfigurationObject)this[name]).Load(reader);                                                
                                                 reader.ReadEndElement();
                                            }
                                        }
                                        reader.ReadEndElement();
                                    }
                                }
                            }
                            catch (XmlException)
                            {
                            }
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            try
            {
                if (!Directory.Exists(this.ConfigurationPath))
                {
                    Directory.CreateDirectory(ConfigurationPath);
                }
                // The document is built in memory and written only when complete, so a failure
                // while building it leaves the earlier file as it was.
                using (MemoryStream stream = new MemoryStream())
                {
                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.Indent = true;
                    XmlWriter writer = XmlWriter.Create(stream, settings);
                    try
                    {
                        writer.WriteStartElement("ConfigurationService");
                        writer.WriteAttributeString("Version", this.version.ToString());
                        // Keys are copied out in the SortedList's order, so the file lists entries
                        // sorted by name whatever order they were added in.
                        string[] keys = new string[this.configurations.Count];
                        this.configurations.Keys.CopyTo(keys, 0);
                        foreach (string key in keys)
                        {
                            // Every entry must be a ConfigurationObject; another
                            // IConfigurationObject stored through the setter makes the cast throw
                            // InvalidCastException, which is not caught here and reaches the caller
                            // before the file is touched.
                            writer.WriteStartElement("ConfigurationObject");
                            writer.WriteAttributeString("Name", key);
                            ((ConfigurationObject)this.configurations[key]).Save(writer);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    finally
                    {
                        // Disposing the writer flushes its buffered output into the memory stream;
                        // without this, ToArray below could miss the end of the document.
                        if (writer != null)
                        {
                            writer.Dispose();
                        }
                    }
                    // Replaces any existing file with the finished document in one call; access
                    // and I/O failures are swallowed, so the caller is not told when a save did
                    // not happen.
                    File.WriteAllBytes(ConfigurationFileName, stream.ToArray());
                }  
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (IOException)
            {
            }
        }
        #endregion

        #region Properties

        /// <inheritdoc />  
        public string ConfigurationPath
        {
            get
            {
                return this.configurationPath;
            }
        }

        #endregion

        #region Private

        private string ConfigurationFileName
        {
            get
            {
                return Path.Combine(ConfigurationPath, "user.config");
            }
        }

        private string configurationPath = null;
        private SortedList configurations = new SortedList();
        private Version version = new Version(0, 1, 0, 0);

        #endregion

        #region AfterCode

        /// <inheritdoc />  
        public IConfigurationObject this[string name]
        {
            get
            {
                // Reading an unknown name creates and stores an empty ConfigurationObject, so
                // every name that is read becomes part of the next Save.
                if (configurations.Contains(name))
                {
                    return (IConfigurationObject)configurations[name];
                }
                else
                {
                    ConfigurationObject cnfObj = new ConfigurationObject();
                    configurations[name] = cnfObj;
                    return cnfObj;
                }
            }
            set
            {
                // Assigning null removes the entry, and removing an absent name does nothing.
                if (value == null)
                {
                    if (configurations.Contains(name))
                    {
                        configurations.Remove(name);
                    }
                }
                else
                {
                    configurations[name] = value;
                }
            }
        }

        #endregion
    }
}
