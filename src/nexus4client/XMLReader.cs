using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace nexus4client
{
    /// <summary>
    /// Klasa obsługi plików XML.
    /// </summary>
    public class XmlReader
    {
        /// <summary>
        /// Publiczny dokument XML.
        /// </summary>
        public XmlDocument XmlDoc;
        /// <summary>
        /// Konstruktor obiektu XmlReader.
        /// </summary>
        /// <param name="PathFile">Ścieżka do pliku do odczytania.</param>
        public XmlReader(string PathFile)
        {
            // The whole file is parsed once, here. The Get methods read only this in-memory copy,
            // so changes the private helpers write to the user config file do not show up in it.
            XmlDoc = new XmlDocument();
            XmlDoc.Load(PathFile);
        }
        /// <summary>
        /// Zwraca liczbę elementów o tej samej nazwie.
        /// </summary>
        /// <param name="name">Nazwa węzła</param>
        /// <returns>Liczba wystąpień danego węzła</returns>
        public int GetNumberOfItems(string name)
        {
            // Matches elements with this name at any depth. Gives 0 when there are none.
            return XmlDoc.GetElementsByTagName(name).Count;
        }
        /// <summary>
        /// Zwraca wartość tekstowa wewnątrz elementu.
        /// </summary>
        /// <param name="number">Numer wewnątrz hierarchi wezłów</param>
        /// <param name="name">Nazwa elementu</param>
        /// <returns>Wartość wewnątrz elementu XML</returns>
        public string GetElementValue(int number, string name)
        {
            // number is a zero-based index in document order and must be below
            // GetNumberOfItems(name). Out of range, Item returns null and reading InnerText
            // throws.
            return XmlDoc.GetElementsByTagName(name).Item(number).InnerText;
        }
        /// <summary>
        /// Zwraca wartość tekstową atrybutu elementu.
        /// </summary>
        /// <param name="number">Numer wewnątrz hierarchi wezłów</param>
        /// <param name="ElementName">Nazwa elementu</param>
        /// <param name="AttributeName">Nazwa atrybutu</param>
        /// <returns>Wartość tekstowa atrybutu</returns>
        public string GetAttributeValue(int number, string ElementName, string AttributeName)
        {
            // The element at that index must also carry the attribute, otherwise GetNamedItem
            // returns null and this throws.
            return XmlDoc.GetElementsByTagName(ElementName).Item(number).Attributes.GetNamedItem(AttributeName).InnerText;
        }
        /// <summary>
        /// Zwraca wartość tekstową ustawienia o podanej nazwie.
        /// </summary>
        /// <param name="Name">Nazwa ustawienia</param>
        /// <returns>Wartość ustawienia</returns>
        public string GetSettingByName(string Name)
        {
            // The descendant steps match setting elements at any depth under the settings section.
            XmlNodeList Ustawienia = XmlDoc.SelectNodes("//userSettings//nexus4client.Properties.Settings//setting");
            foreach (XmlNode ustawienie in Ustawienia)
            {
                XmlAttribute atrybut = ustawienie.Attributes["name"];
                if (atrybut == null || atrybut.Value != Name)
                {
                    continue;
                }
                foreach (XmlNode wezel in ustawienie.SelectNodes(".//value"))
                {
                    // An empty <value/> has no child nodes and is skipped, so the search goes on
                    // to later settings with the same name. The first non-empty one wins.
                    if (wezel.HasChildNodes == true)
                    {
                        return wezel.InnerText;
                    }
                }
            }
            // Also reached when the name exists but every value under it is empty.
            return null;
        }
        /// <summary>
        /// Usuwa element xml z ustawień.
        /// </summary>
        /// <param name="nazwa">Nazwa usuwanego elementu.</param>
        private void UsunXml(string nazwa)
        {
            try
            {
                // Every helper resolves the per-user config path, loads the file, and saves it
                // back to the same path. If the file does not exist yet, Load throws and the
                // message box below shows.
                XDocument xml = XDocument.Load(System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                // Only the first setting with this name is removed. First throws when there is
                // none, and the catch leaves the file unchanged.
                xml.Descendants("setting").Where(x => x.Attribute("name").Value == nazwa).First().Remove();
                xml.Save(System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
               

            }
            catch (Exception ex)
            {
                // Errors are only shown to the user and never rethrown, so callers cannot tell
                // success from failure.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Dodaje zadany element xml do ustawień.
        /// </summary>
        /// <param name="nazwa">Nazwa nowego elementu</param>
        /// <param name="nowa">Wartość tekstowa elementu</param>
        private void DodajXml(string nazwa, string nowa)
        {
            try
            {
                XDocument xmlDoc = XDocument.Load(System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
            
            
                // The setting is appended under the first settings section without any duplicate
                // check. After two calls with one name, GetSettingByName and ZmienXml act on the
                // first entry.
                XElement ustawienia = xmlDoc.Descendants().Where(x => x.Name == "nexus4client.Properties.Settings").First();
                // Same shape GetSettingByName reads: a setting with a name attribute and a value
                // child.
                XElement xe = new XElement("setting", new XAttribute("name", nazwa), new XAttribute("serializeAs", "String"));
                xe.Add(new XElement("value", nowa));
                ustawienia.Add(xe);
                
                xmlDoc.Save(System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Zamienia wartość elementu xml.
        /// </summary>
        /// <param name="nazwa">Nazwa elementu</param>
        /// <param name="nowa">Nowa wartość tekstowa elementu</param>
        private void ZmienXml(string nazwa, string nowa)
        {
            try
            {
                XDocument xml = XDocument.Load(System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                // SetElementValue creates the value child if it is missing, and removes it when
                // nowa is null.
                xml.Descendants("setting").Where(x => x.Attribute("name").Value == nazwa).First().SetElementValue("value", nowa);
                xml.Save(System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

            /// <summary>
            /// Odczytaj wartość xml z ustawień aplikacji.
            /// </summary>
            /// <param name="nazwa">Nazwa elementu</param>
            /// <returns>Wartość tekstowa elementu</returns>

        private string OdczytajXml(string nazwa)
        {
            try
            {
                XDocument xml = XDocument.Load(System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                string wartosc = null;
                var result = from x in xml.Descendants()
                             where x.Name == "setting" &&
                             x.Attribute("name").Value == nazwa
                             select x;
               
                foreach (var item in result)
                {
                    // Value joins all descendant text, so this is the value text. With duplicate
                    // names the last match wins. With no match null comes back, as from GetSettingByName.
                    wartosc = item.Value;

                }
                return wartosc;
                
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // On error null is returned as well, so callers cannot take it for a stored value.
                return null;

            }
        }
    }
}
