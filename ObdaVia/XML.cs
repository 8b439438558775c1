/*
 * Reads and writes settings in an XML file whose root is appSettings. Keyed values live in add
 * elements, and a key/value list lives under items/item. Each setter saves the whole document to
 * the same path at once. Load and access errors are only written to debug output: if loading
 * fails, the document stays empty, so getters return empty results and setters change nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security;
using System.Xml;

namespace ObdaVia
{
    public class XML
    {
        XmlDocument doc = null;
        string xmlPath = string.Empty;

        public XML(string path)
        {
            xmlPath = path;
            try
            {
                doc = new XmlDocument();
                doc.Load(xmlPath);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
        }

        public string Types
        {
            get { return GetValue("verify_types"); }
            set { SetValue("verify_types", value); }
        }

        public string Files
        {
            get { return GetValue("verify_files"); }
            set { SetValue("verify_files", value); }
        }

        /// <summary>
        /// Returns the value attribute of the first add element whose key matches exactly, with
        /// case counting. Returns an empty string when nothing matches or when a matching element
        /// lacks a key or value attribute, because the resulting exception is caught.
        /// </summary>
        string GetValue(string key)
        {
            string retVal = string.Empty;
            try
            {
                var nodes = from XmlElement e in doc.SelectNodes("appSettings/add")
                            where e.Attributes["key"].Value.Equals(key)
                            select e;
                if (nodes.Any())
                {
                    retVal = nodes.First().Attributes["value"].Value;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// Only updates an existing entry; an unknown key is ignored and nothing is saved.
        /// </summary>
        void SetValue(string key, string value)
        {
            try
            {
                var nodes = from XmlElement e in doc.SelectNodes("appSettings/add")
                            where e.Attributes["key"].Value.Equals(key)
                            select e;

                if (nodes.Any())
                {
                    nodes.First().Attributes["value"].Value = value;
                    doc.Save(xmlPath);
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Duplicate keys keep their first value. An item missing either attribute throws inside
        /// the loop, so only the entries read before it are returned.
        /// </summary>
        public Dictionary<string, string> GetItems()
        {
            var result = new Dictionary<string, string>();

            try
            {
                var items = from XmlElement e in doc.SelectNodes("appSettings/items/item")
                            select e;
                if (items.Any())
                {
                    items.ToList().ForEach((item) =>
                    {
                        string key = item.Attributes["key"].Value ?? string.Empty;
                        string value = item.Attributes["value"].Value ?? string.Empty;
                        if (!result.ContainsKey(key))
                        {
                            result.Add(key, value);
                        }
                    });
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
            return result;
        }

        public void SetItems(Dictionary<string, string> items)
        {
            // A null or empty dictionary does nothing, so this method cannot clear the list.
            if (items?.Count > 0)
            {
                try
                {
                    var itemsNode = doc.SelectSingleNode("appSettings/items");
                    if (itemsNode == null)
                    {
                        // With no appSettings root, AppendChild throws on null; the error is
                        // logged and nothing is saved.
                        itemsNode = doc.SelectSingleNode("appSettings");
                        itemsNode = itemsNode.AppendChild(doc.CreateNode(XmlNodeType.Element, "items", string.Empty));
                    }
                    else
                    {
                        // RemoveAll clears both the children and the attributes of the existing
                        // items node before it is refilled.
                        itemsNode.RemoveAll();
                    }
                    // SecurityElement.Escape escapes quotes, ampersands and angle brackets, so
                    // {"a": "x&y"} becomes <item key="a" value="x&amp;y" />. The separators indent
                    // each item by four spaces and put the closing tag on its own line, indented
                    // by two.
                    itemsNode.InnerXml = "" +
                        string.Join("\r\n    ", items.Select((kvp) => $"<item key=\"{SecurityElement.Escape(kvp.Key)}\" value=\"{SecurityElement.Escape(kvp.Value)}\" />"))
                        + "\r\n  ";
                    doc.Save(xmlPath);
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.ToString());
                }
            }
        }
    }
}
