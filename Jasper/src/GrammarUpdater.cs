/*
 * Loads the commands.xml grammar from the application folder into an XmlDocument and saves it
 * straight back. Callers can then clear or append P entries under the LIST of a RULE chosen by its
 * NAME attribute. Every change stays in memory until updateFile writes the document to the same
 * path.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.OleDb;

namespace Jasper
{
    public class GrammarUpdater
    {
        private XmlDocument xmlDocument;
        private string grammarFile = Application.StartupPath.ToString() + "\\commands.xml";

        public GrammarUpdater()
        {
            try
            {
                xmlDocument = new XmlDocument();
                // Clearing the resolver keeps Load from fetching external DTDs or entities that
                // the file refers to.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(grammarFile);
                updateFile();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString() + "commands.xml");
            }
        }

        public void printNodes(string ruleName)
        {
            XmlNodeList xmlNodeList;
            string xpath;

            xpath = "//RULE[@NAME='" + ruleName + "']//LIST//P";
            xmlNodeList = xmlDocument.SelectNodes(xpath);
            foreach (XmlNode xmlNode in xmlNodeList)
            {
            }
        }

        public void clearNodes(string ruleName)
        {
            XmlNode xmlNode;
            string xpath;

            xpath = "//RULE[@NAME='" + ruleName + "']//LIST";
            xmlNode = xmlDocument.SelectSingleNode(xpath);
            // RemoveAll drops every child and attribute of the first matching LIST; if no rule
            // matches, SelectSingleNode returns null and this call throws.
            xmlNode.RemoveAll();
        }

        public void insertNode(string ruleName, string text)
        {
            XmlNode newXmlNode;

            newXmlNode = xmlDocument.CreateNode("element","P","");
            newXmlNode.InnerText = text;
            // The new P goes under the first LIST of the named rule, in memory only, until
            // updateFile is called.
            xmlDocument.SelectSingleNode("//RULE[@NAME='" + ruleName + "']//LIST").AppendChild(newXmlNode);
        }

        public void updateFile()
        {
            xmlDocument.Save(grammarFile);
        }



    }
}
