/*
 * Static helpers that read and edit small XML files by element name, keeping no state between
 * calls. Most methods load the whole file into an XmlDocument, find elements with
 * GetElementsByTagName, and, when they edit, save the document back over the same file.
 * retriveObjForFirst instead streams the file with XmlTextReader. XmlResolver is set to null
 * before loading so external resources such as DTDs are not fetched. Failure is mostly reported as
 * false from a catch-all handler, while SaveWithChangeNodeValue rethrows instead. The out
 * parameters are assigned before any check, so callers always receive a value even when false is
 * returned.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DORLANIA.Xml
    {
        public static class OldSelfDefined
        {
            // Editing Record, ex. Update
            public static bool SaveWithChangeNodeValue(string filename, string nodeName, string nodeValue)
            {
                // Changes only the first element with the given tag; with no match, the file is
                // not saved and false is returned.
                bool result = false;

                try
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(filename);

                    // GetElementsByTagName matches the qualified name at any depth in document
                    // order, so nested elements with that name are found too.
                    XmlNodeList xmlnode_array = xmldoc.GetElementsByTagName(nodeName);

                    if (xmlnode_array.Count >= 1)
                    {
                        xmlnode_array[0].InnerText = nodeValue;
                        xmldoc.Save(filename);
                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the other methods here, load and save failures, including a missing
                    // file, reach the caller as exceptions rather than as false.
                    throw ex;
                }

                return result;
            }


            //add node,parameters 4 is will add.
            public static bool addNodeAndAttribute(string filename, string nodeName, string nodeInnerText, 
                                                   string attributeName, string attributeValue)
            {
                try
                {
                    //if not exist,return false;
                    if (!File.Exists(filename))
                        return false;

                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;

                    xmldoc.Load(filename);

                    // The new element gets no namespace and is appended as the last child of the
                    // root element. An invalid element or attribute name throws here, which
                    // returns false before anything is saved.
                    XmlNode newNode = xmldoc.CreateNode(XmlNodeType.Element, nodeName, "");
                    newNode.InnerText = nodeInnerText;
                    //if had attribute
                    XmlAttribute sharesAttribuate = xmldoc.CreateAttribute(attributeName);
                    sharesAttribuate.Value = attributeValue;
                    newNode.Attributes.Append(sharesAttribuate);

                    xmldoc.DocumentElement.AppendChild(newNode);
                    newNode = null;
                    xmldoc.Save(filename);
                    return true;
                }
                catch
                {
                    return false;
                }
            }


            //Delete a row with its Attribute.
            public static bool DeleteAllNodeByParentNodeAttribute(string file, string parentNode, string parentAttName, string parentAttValue)
            {
                // Removes every element with the given tag whose attribute equals the given value,
                // at any depth, then saves and returns true even if nothing matched.
                try
                {
                    //if file not exit, exit false.
                    if (!File.Exists(file))
                        return false;

                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(file);

                    XmlNodeList parentNodes = xmldoc.GetElementsByTagName(parentNode);


                    //travel Nodes to find attribute.
                    for (int i = parentNodes.Count - 1; i >= 0; i--)
                    {
                        // An element lacking the attribute yields null here, so a null
                        // parentAttValue selects every element that has no such attribute.
                        if (parentNodes[i].Attributes[parentAttName]?.Value == parentAttValue)
                        {
                            parentNodes[i].ParentNode.RemoveChild(parentNodes[i]);
                        }
                    }//foreach

                    xmldoc.Save(file);
                    return true;
                }//try

                catch
                {
                    return false;
                }//catch

            }


            //Delete Xml Node by value of this node.
            public static bool DeleteNode(string filename, string nodeName, string nodeInnerText)
            {
                try
                {
                    //if not exist,return false;
                    if (!File.Exists(filename))
                        return false;

                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;

                    xmldoc.Load(filename);
                    XmlNodeList nodes = xmldoc.GetElementsByTagName(nodeName);
                    for (int i = nodes.Count - 1; i >= 0; i--)
                    {
                        // InnerText joins all descendant text, so <a><b>x</b>y</a> matches "xy"
                        // and not "x"; the backwards loop follows the same live-list rule as the
                        // attribute delete above.
                        if (nodes[i].InnerText == nodeInnerText)
                            nodes[i].ParentNode.RemoveChild(nodes[i]);
                    }

                    xmldoc.Save(filename);
                    return true;
                }//try

                catch
                {
                    return false;
                }//catch
            }



            // Test if this value is exist.
            public static bool checkValueExist(string filename, string node, string nodeValue)
            {
                try
                {
                    //if not exist,return false;
                    if (!File.Exists(filename))
                        return false;

                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;

                    xmldoc.Load(filename);

                    XmlNodeList nodes = xmldoc.GetElementsByTagName(node);


                    // Returns at the first match; false covers both "no match" and any load
                    // failure, and the caller cannot tell the two apart.
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        if (nodeValue == nodes[i].InnerText)
                            return true;
                    }
                    return false;


                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Sets an attribute on the pos-th element with the given tag, counting from zero in
            /// document order. The attribute must already exist: a missing one makes
            /// Attributes[attributeName] null, the assignment throws, and false is returned without
            /// saving.
            /// </summary>
            public static bool writeAttribute(string filename, string inNode, string attributeName, string changedValue, int pos)
            {
                try
                {
                    //if not exist,return false;
                    if (!File.Exists(filename))
                        return false;
                    if (inNode.Length == 0)
                        return false;
                    if (attributeName.Length == 0)
                        return false;

                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;

                    xmldoc.Load(filename);

                    XmlNodeList nodes = xmldoc.GetElementsByTagName(inNode);

                    // Positions past the end are rejected here; a negative pos fails inside the
                    // try and also returns false.
                    if (pos >= nodes.Count)
                        return false;

                    nodes[pos].Attributes[attributeName].Value = changedValue;
                    xmldoc.Save(filename);
                    return true;
                }//try
                catch
                {
                    return false;
                }//catch
            }


            //Like ParentNode get , and May Release.
            public static bool GetAttributeWithNodeValue(string filename, string inNode, string inNodeValue, string attributeName, out string getAttributeValue)
            {
                getAttributeValue = "";
                try
                {
                    //if not exist,return false;
                    if (!File.Exists(filename))
                        return false;
                    // Empty names are rejected before loading; a null one throws on Length inside
                    // the try and likewise returns false.
                    if (inNode.Length == 0)
                        return false;
                    if (attributeName.Length == 0)
                        return false;
                    if (inNodeValue.Length == 0)
                        return false;

                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;

                    xmldoc.Load(filename);

                    XmlNodeList nodes = xmldoc.GetElementsByTagName(inNode);

                    // The loop does not stop at a match, so the last matching element in document
                    // order supplies the value. With no match, the result is true with an empty
                    // string. A matching element without the attribute throws, returning false
                    // with any earlier match left in getAttributeValue.
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        if (nodes[i].InnerText == inNodeValue)
                            getAttributeValue = nodes[i].Attributes[attributeName].Value;
                    }

                    return true;
                }//try
                catch
                {
                    return false;
                }//catch

            }

            //May Release
            public static bool GetAttributeWithAllNode(string filename, string inNode, string attributeName, out string[] getAttributeValue)
            {
                getAttributeValue = null;
                try
                {
                    //if not exist,return false;
                    if (!File.Exists(filename))
                        return false;
                    if (inNode.Length == 0)
                        return false;
                    if (attributeName.Length == 0)
                        return false;

                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;

                    xmldoc.Load(filename);

                    XmlNodeList nodes = xmldoc.GetElementsByTagName(inNode);
                    // Holds one slot per matching element in document order. If any element lacks
                    // the attribute, the method returns false with this array only partly filled.
                    getAttributeValue = new string[nodes.Count];

                    for (int i = 0; i < nodes.Count; i++)
                        getAttributeValue[i] = nodes[i].Attributes[attributeName].Value;


                    return true;
                }//try
                catch
                {
                    return false;
                }//catch

            }



            /// <summary>
            /// Finds elements named parentNodeName whose parentAttName attribute equals
            /// parentAttValue, then reads the text of a direct child named subNodeName; deeper
            /// descendants are not searched.
            /// </summary>
            public static bool GetSubNodeValueByParentNodeValue(string filename, string parentNodeName, string parentAttName, string parentAttValue, string subNodeName, out string subNodeValue)
            {
                subNodeValue = null;
                try
                {
                    //if not exist,return false;
                    if (!File.Exists(filename))
                        return false;
                    // An empty parentAttValue is rejected, so these lookups cannot target elements
                    // whose attribute value is empty.
                    if (parentNodeName.Length == 0)
                        return false;
                    if (parentAttValue.Length == 0)
                        return false;
                    if (parentAttName.Length == 0)
                        return false;
                    if (subNodeName.Length == 0)
                        return false;



                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;

                    xmldoc.Load(filename);


                    XmlNodeList parentNodes = xmldoc.GetElementsByTagName(parentNodeName);

                    for (int i = 0; i < parentNodes.Count; i++)
                    {
                        if (parentNodes[i].Attributes[parentAttName]?.Value == parentAttValue)
                        {
                            for (int j = 0; j < parentNodes[i].ChildNodes.Count; j++)
                            {

                                // Name is the qualified name, so a prefixed child such as <x:name>
                                // matches only "x:name"; text children are named "#text" and never
                                // match an element name.
                                if (parentNodes[i].ChildNodes[j].Name == subNodeName)
                                {
                                    subNodeValue = parentNodes[i].ChildNodes[j].InnerText;
                                    // This break leaves only the inner loop, so later matching
                                    // parents overwrite the value and the last one wins. With no
                                    // match, the method still returns true and subNodeValue stays
                                    // null.
                                    break;
                                }
                            }//ForInNodes.
                        }//if (parentNodes[i].Attributes[parentAttName].Value == parentAttValue)

                    }//FOR
                    return true;



                }//try
                catch
                {
                    return false;
                }//catch

            }

            //May Release
            public static bool GetSubNodeValueByParentNodeValue(string filename, string parentNodeName, string parentAttName, string parentAttValue, string subNodeName, out LinkedList<string> subNodeValueList)
            {
                // Uses the same matching as the single-value overload, but appends every matching
                // direct child of every matching parent in document order. Failed checks return
                // false with an empty list rather than null.
                subNodeValueList = new LinkedList<string>();
                try
                {
                    //if not exist,return false;
                    if (!File.Exists(filename))
                        return false;
                    if (parentNodeName.Length == 0)
                        return false;
                    if (parentAttValue.Length == 0)
                        return false;
                    if (parentAttName.Length == 0)
                        return false;
                    if (subNodeName.Length == 0)
                        return false;



                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;

                    xmldoc.Load(filename);


                    XmlNodeList parentNodes = xmldoc.GetElementsByTagName(parentNodeName);

                    for (int i = 0; i < parentNodes.Count; i++)
                    {
                        if (parentNodes[i].Attributes[parentAttName]?.Value == parentAttValue)
                        {
                            for (int j = 0; j < parentNodes[i].ChildNodes.Count; j++)
                            {

                                if (parentNodes[i].ChildNodes[j].Name == subNodeName)
                                {
                                    subNodeValueList.AddLast(parentNodes[i].ChildNodes[j].InnerText);
                                }
                            }//ForInNodes.
                        }//if (parentNodes[i].Attributes[parentAttName].Value == parentAttValue)

                    }//FOR
                    return true;



                }//try
                catch
                {
                    return false;
                }//catch

            }

            //Method to locate the whole string in the node. May Release.
            public static bool FindALlNodeText(string filename, string nodeName, out string[] result)
            {
                // Returns the InnerText of every element with the tag, in document order; a file
                // with no such element gives true and an empty array.
                result = null;
                if (!File.Exists(filename))
                    return false;
                if (nodeName == null || nodeName.Length == 0)
                    return false;

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;

                try
                {
                    xmldoc.Load(filename);

                    XmlNodeList nodeList = xmldoc.GetElementsByTagName(nodeName);

                    result = new string[nodeList.Count];

                    for (int i = 0; i < nodeList.Count; i++)
                        result[i] = nodeList[i].InnerText;

                    return true;
                }//try
                catch
                {
                    return false;
                }
            }

            //add node with parentNode and Attribute,tmpNode = 5, newNode=attribute=4 added
            public static bool addNodeAndAttributeWithParentNode(string filename, string parentName, string nodeName, string nodeInnerText,
                                                   string attributeName, string attributeValue)
            {
                try
                {
                    //if not exist,return false;
                    if (!File.Exists(filename))
                        return false;

                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;


                    xmldoc.Load(filename);

                    // The new parent is appended last under the root, so ChildNodes[count - 1]
                    // below is that same element. The result is <parentName><nodeName
                    // attributeName="attributeValue">text</nodeName></parentName> at the end of
                    // the root.
                    XmlNode parentNode = xmldoc.CreateNode(XmlNodeType.Element, parentName, "");
                    xmldoc.DocumentElement.AppendChild(parentNode);

                    int count = xmldoc.DocumentElement.ChildNodes.Count;
                    XmlNode tmpNode = xmldoc.DocumentElement.ChildNodes[count - 1];

                    XmlNode newNode = xmldoc.CreateNode(XmlNodeType.Element, nodeName, "");
                    newNode.InnerText = nodeInnerText;
                    //if had attribute
                    XmlAttribute sharesAttribuate = xmldoc.CreateAttribute(attributeName);
                    sharesAttribuate.Value = attributeValue;
                    newNode.Attributes.Append(sharesAttribuate);

                    tmpNode.AppendChild(newNode);
                    newNode = null;
                    xmldoc.Save(filename);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }

            }//add Node

            //add node without parentNode, with Attribute
            public static bool addNodeAndAttributeWithoutParentNode(string filename, string nodeName, string nodeInnerText,
                                                   string attributeName, string attributeValue)
            {
                try
                {
                    //if not exist,return false;
                    if (!File.Exists(filename))
                        return false;

                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;


                    xmldoc.Load(filename);


                    // Builds and places the element exactly as addNodeAndAttribute does: last
                    // child of the root, no namespace, one attribute.
                    XmlNode newNode = xmldoc.CreateNode(XmlNodeType.Element, nodeName, "");
                    newNode.InnerText = nodeInnerText;
                    //if had attribute
                    XmlAttribute sharesAttribuate = xmldoc.CreateAttribute(attributeName);
                    sharesAttribuate.Value = attributeValue;
                    newNode.Attributes.Append(sharesAttribuate);

                    xmldoc.DocumentElement.AppendChild(newNode);
                    newNode = null;
                    xmldoc.Save(filename);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }

            }//另一种add Node

            /// <summary>
            /// Streams the file instead of loading it whole and stops at the first node whose name
            /// matches. A null objName throws before the try, because Length is read there.
            /// </summary>
            public static bool retriveObjForFirst(string filename, string objName, out string result)
            {

                result = "";
                if (!File.Exists(filename))
                    return false;
                if (objName.Length == 0)
                    return false;

                string tmpStr = null;
                XmlTextReader reader = new XmlTextReader(filename);
                reader.XmlResolver = null;
                try
                {
                    // Read also visits end tags, but an element's start tag comes first, and the
                    // loop breaks there.
                    while (reader.Read())
                    {

                        //检索字段                                    
                        if (reader.Name == objName)
                        {
                            // ReadString concatenates the element's text content and stops at the
                            // first child element or other markup. If the name never appears, the
                            // method returns true with an empty result.
                            tmpStr = reader.ReadString();
                            result = tmpStr;
                            break;
                        }

                    }
                    // The reader is closed on both the success and the catch path, so the file
                    // handle is released either way.
                    reader.Close();
                    return true;
                }
                catch
                {
                    reader.Close();
                    return false;
                }
            }

            /// <summary>
            /// Gives the same result as FindALlNodeText, except that a null objName throws here
            /// instead of returning false.
            /// </summary>
            public static bool retriveObjForMulti(string filename, string objName, out string[] result)
            {
                result = null;
                string[] tmpStr = null;
                if (!File.Exists(filename))
                    return false;
                if (objName.Length == 0)
                    return false;
                XmlDocument xo = new XmlDocument();
                xo.XmlResolver = null;

                try
                {
                    xo.Load(filename);
                    XmlNodeList nodes = xo.GetElementsByTagName(objName);
                    string[] inNodes = new string[nodes.Count];
                    for (int i = 0; i < nodes.Count; i++)
                        inNodes[i] = nodes[i].InnerText;
                    tmpStr = inNodes;
                    result = tmpStr;
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            //需指定执行查询的字段位置
            public static bool retriveObjForSpecfied(string filename, string objName, int position, out string result)
            {
                result = "";
                string tmpStr = null;
                if (!File.Exists(filename))
                    return false;
                if (objName.Length == 0)
                    return false;
                XmlDocument xo = new XmlDocument();
                xo.XmlResolver = null;

                try
                {
                    xo.Load(filename);
                    XmlNodeList nodes = xo.GetElementsByTagName(objName);
                    // position is a zero-based index among matching elements in document order; an
                    // out-of-range value fails inside the try and returns false.
                    tmpStr = nodes[position].InnerText;
                    result = tmpStr;
                    return true;
                }
                catch
                {
                    return false;
                }


            }

        }//end of class
    }//end of namespace
