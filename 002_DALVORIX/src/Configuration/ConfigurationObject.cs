/*
 * Keeps named string settings in a SortedList and moves them to and from XML as a run of Value
 * elements, each with a Name attribute and the setting as its text. Load reads while the reader
 * sits on a Value start element, and Save writes the entries in sorted key order.
 */
using System.Collections;
using System.Xml;

namespace DALVORIX.Configuration
{
    /// <summary>
    /// 配置对象，在 ConfigurationObject 元素内以 Value 元素读写各个设置值
    /// </summary>
    public class ConfigurationObject : IConfigurationObject
    {
        private SortedList values = new SortedList();

        /// <summary>
        /// A missing name reads as null; assigning null removes the name.
        /// </summary>
        public string this[string name]
        {
            get
            {
                return (string)values[name];
            }
            set
            {
                if (value == null)
                {
                    values.Remove(name);
                }
                else
                {
                    values[name] = value;
                }
            }
        }

        /// <summary>
        /// 读：reader 位于 ConfigurationObject 元素内
        /// </summary>
        public void Load(XmlReader reader)
        {
            while (reader.IsStartElement("Value"))
            {
                string name = reader.GetAttribute("Name");
                // ReadElementString consumes the whole element and moves the reader past it, which
                // lets the loop test the next sibling; a repeated Name keeps the last value.
                values[name] = reader.ReadElementString("Value");
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save(XmlWriter writer)
        {
            foreach (DictionaryEntry entry in values)
            {
                writer.WriteStartElement("Value");
                writer.WriteAttributeString("Name", (string)entry.Key);
                writer.WriteString((string)entry.Value);
                writer.WriteEndElement();
            }
        }
    }
}
