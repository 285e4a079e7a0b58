/*
 * Reads an XML package description into a list of components. Load parses the file, requires a
 * root element named Components, and builds one Component per Component element found at any
 * depth. Each Component keeps its name, an absolute binaries folder and two parallel arrays:
 * source file names, and whether each source goes to the toolbox.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Talterex.ToolboxInstaller
{
    sealed class InstallPackage
    {
        InstallPackage.Component[] components;
        public InstallPackage.Component[] Components
        {
            get { return components; }
        }

        /// <summary>
        /// Private, so Load is the only way to build a package.
        /// </summary>
        InstallPackage()
        {
        }

        public static InstallPackage Load(string filename)
        {
            XmlDocument doc = new XmlDocument();
            // Clearing the resolver stops the parser from fetching external DTDs or entities that
            // the file refers to.
            doc.XmlResolver = null;
            doc.Load(filename);
            var package = new InstallPackage();
            // The document indexer gives the root element only when it is named Components; any
            // other root gives null and the exception below.
            var componentsElement = doc["Components"];
            if (componentsElement == null)
                throw new XmlException("Can't locate 'Components' node");
            // GetElementsByTagName searches all descendants, so nested Component elements are
            // picked up too, in document order.
            var nodes = componentsElement.GetElementsByTagName("Component");
            var list = new List<Component>();
            foreach(XmlNode node in nodes)
            {
                list.Add(new Component((XmlElement)node));
            }
            package.components = list.ToArray();
            return package;
        }

        public sealed class Component
        {
            readonly string name;
            readonly bool[] toolboxTarget;
            readonly string binariesPath;
            readonly string[] sources;
            internal Component(XmlElement element)
            {
                name = element.GetAttribute("Name");
                // GetFullPath resolves a relative folder against the current working directory at
                // load time; a missing attribute gives an empty string, which GetFullPath rejects
                // with an ArgumentException.
                binariesPath = Path.GetFullPath(element.GetAttribute("BinariesPath"));
                var sourcesNodes = element.GetElementsByTagName("Source");
                List<string> sources = new List<string>();
                List<bool> toolboxIncludes = new List<bool>();
                foreach (XmlNode node in sourcesNodes)
                {
                    sources.Add(((XmlElement)node).GetAttribute("Name"));
                    var toolboxTargetAttribute = ((XmlElement)node).GetAttribute("Toolbox");
                    // Only the exact lowercase string true counts; True, yes or a missing
                    // attribute all give false. Both lists grow together, so index i stays aligned
                    // between sources and flags.
                    toolboxIncludes.Add(toolboxTargetAttribute == "true");
                }
                this.sources = sources.ToArray();
                this.toolboxTarget = toolboxIncludes.ToArray();
            }

            public string Name
            {
                get { return name; }
            }

            public bool[] ToolboxTarget
            {
                get { return toolboxTarget; }
            }

            public string NameWithoutSpaces
            {
                // For example, My Controls becomes MyControls; Program uses this as the registry
                // subkey name.
                get { return Name.Replace(" ", ""); }
            }

            public string BinariesPath
            {
                get { return binariesPath; }
            }

            public string[] Sources
            {
                get { return sources; }
            }
        }
    }
}
