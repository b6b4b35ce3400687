/*
 * Stores per-device and per-client settings as encrypted values in the per-user application config
 * file. It polls networked devices over SNMPv1 for counter and toner readings, then writes them
 * back into that config and into a Firebird database on the host named by the AdresSerwera
 * setting. Settings are edited as raw XML through LINQ to XML, and Szyfruj and Odszyfruj wrap most
 * values in TripleDES and Base64. A poll runs OdczytajWyslij, which calls OdczytUrzadzenia for
 * each device index; that method reads the device's connection slots, queries it, stores the
 * answer with ZmienKlucz and inserts a row through ZapisDoBazy. Update checks fetch a version
 * string over FTP, copy the user config into the next version's folder and start a separate
 * updater, and most failures are shown in message boxes rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using FirebirdSql.Data.FirebirdClient;
using System.Net;
using SnmpSharpNet;
using System.IO.Compression;
using System.Diagnostics;
using System.IO;

namespace nexus4client
{
    /// <summary>
    /// Settings are named by number, and each device owns a block of 20: the device at zero-based
    /// index i uses names 20i+1 through 20i+20, while the unencrypted LiczbaUrzadzen setting holds
    /// how many blocks exist. For example, device 1 reads its serial from 24, version flag from 27,
    /// host 28, timeout 29, port 30 and community 31, and writes its timestamp and readings into 33
    /// through 40.
    /// </summary>
    class NexusClass
    {
        #region Init
        public NexusClass() { XmlDoc = new XmlDocument(); }
        /// <summary>
        /// Passphrase whose MD5 hash becomes the TripleDES key in Szyfruj and Odszyfruj; changing
        /// it makes every value already written undecryptable, and Odszyfruj then returns an empty
        /// string for each of them.
        /// </summary>
        private string KluczSzyfrujacy = "ENCRYPTION_KEY_PLACEHOLDER";
        /// <summary>
        /// oneConn joins these four fragments in the order partc0nn1, partconn21, partconn321,
        /// partconn4321, and only partc0nn1 is passed through Odszyfruj.
        /// </summary>
        private string partconn21 = "uSITF8yRDgatNWobMudUSBBaqa2Skm6dMJbjDeCr/r/sx5+DCd8dy9oUt942eAGCTceaqKTfFFk=";
        private string partconn4321 = "1964JkDS7OAIPdMBpzno7Q==";
        private string partc0nn1 = "f88HXo89D9VYbRGn8iWD0gAOjH5RKG+EOEtET7ELaOC2PI+pr+Jy4mefASZo1hpzI6PWlSNKjprCvbS+oqC3dw==";
        public string partconn321 = "D73HYU2jX+Yd27BKlWGsUCP85Ps71eBS";

        #endregion Init

        #region KLUCZE

        #region BebechKonfiguracja

        public XmlDocument XmlDoc;

        /// <summary>
        /// Shows the path of the exe-level config (ConfigurationUserLevel.None), which is a
        /// different file from the per-user config that the XML helpers below edit.
        /// </summary>
        public void Pokaz() { MessageBox.Show(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath); }

        /// <summary>
        /// Encrypts the value and adds it as an appSettings entry in the exe-level config rather
        /// than in the per-user file the reading methods load, then saves with
        /// ConfigurationSaveMode.Minimal.
        /// </summary>
        public void DodajKlucz(string nazwaInt, string value)
        {
            value = Szyfruj(value);
            var x = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            x.AppSettings.Settings.Add(nazwaInt, value);
            x.Save(ConfigurationSaveMode.Minimal);
        }

        /// <summary>
        /// Removes the appSettings entry named nazwaInt from the exe-level config and saves it.
        /// </summary>
        public void UsunKlucz(string nazwaInt, string value)
        {
            var x = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            x.AppSettings.Settings.Remove(nazwaInt);
            x.Save(ConfigurationSaveMode.Minimal);
        }

        /// <summary>
        /// Encrypts wartosc and writes it into the value element of the first setting whose name is
        /// the decimal text of nazwaInt, then saves the whole per-user file. If no setting has that
        /// name, First throws and the error is shown under the counters caption instead of the
        /// setting being created, so the slot must already exist, for example from DodajUrz.
        /// </summary>
        public void ZmienKlucz(int nazwaInt, string wartosc)
        {
            try
            {
                wartosc = Szyfruj(wartosc);
                string nazwa = nazwaInt.ToString();
                XDocument xdoc = XDocument.Load(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                xdoc.Descendants("setting").Where(x => x.Attribute("name").Value == nazwa).First().SetElementValue("value", wartosc);
                xdoc.Save(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Błąd zapisu liczników: ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Looks the setting up by name in the per-user config through GetSettingByName and
        /// decrypts it. Any exception yields the literal text "Błąd odczytu!", which callers
        /// receive as if it were a value; Odszyfruj itself does not throw and gives an empty string
        /// for a bad value.
        /// </summary>
        public string OdczytajKlucz(string key)
        {
            try
            {
                XmlReader fileOpen = new XmlReader(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                key = fileOpen.GetSettingByName(key);
                key = Odszyfruj(key);
                return key;
            }
            catch { return "Błąd odczytu!"; }
        }

        /// <summary>
        /// Same lookup as OdczytajKlucz with the slot number turned into its name, e.g. 24 becomes
        /// "24". In OdczytUrzadzenia, an error text returned here makes Convert.ToInt32 throw and
        /// sends that device to its error path.
        /// </summary>
        public string OdczytajKluczInt(int keyI)
        {
            string key = keyI.ToString();
            try
            {
                XmlReader fileOpen = new XmlReader(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                key = fileOpen.GetSettingByName(key);
                key = Odszyfruj(key);
                return key;
            }
            catch { return "Błąd odczytu!"; }
        }

        /// <summary>
        /// Integer form of the lookup: any failure, including an empty string from Odszyfruj that
        /// int.Parse rejects, returns 2 instead of throwing.
        /// </summary>
        public int OdczytajIntKluczInt(int keyI)
        {
            string key = keyI.ToString();
            try
            {
                XmlReader fileOpen = new XmlReader(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                key = fileOpen.GetSettingByName(key);
                key = Odszyfruj(key);
                return int.Parse(key);
            }
            catch { return 2; }
        }

        /// <summary>
        /// Increments the unencrypted device count. A missing setting reads as "-1", so the count
        /// becomes 0; a non-numeric value makes int.Parse throw out of this method.
        /// </summary>
        public void IloscUrzPlus()
        {
            int x = StringToInt(OdczytajXml("LiczbaUrzadzen"));
            x++;
            ZmienXml("LiczbaUrzadzen", x.ToString());
        }

        /// <summary>
        /// A missing count setting gives -1, so loops over devices run zero times; a non-numeric
        /// value throws FormatException.
        /// </summary>
        public int OdczytajLpUrz()
        {
            return int.Parse(OdczytajXml("LiczbaUrzadzen"));
        }

        /// <summary>
        /// Appends a new setting under setup_new holding the encrypted value; an existing setting
        /// of the same name is not replaced, see DodajXml.
        /// </summary>
        public void DodajUrz(string setup_new, string value)
        {
            try
            {
                value = Szyfruj(value);
                DodajXml(setup_new, value);

            }
            catch (ConfigurationErrorsException)
            { MessageBox.Show("Brak pliku konfiguracyjnego! KOD 101"); }
        }
        #endregion

        #region SzybkiKreator
        /// <summary>
        /// Shows the Logon dialog modally; only when it closes with OK and its first text box
        /// equals a fixed string is DodajU opened, otherwise a wrong-password warning appears.
        /// Closing the dialog any other way shows nothing.
        /// </summary>
        public void SzybkiKreator()
        {
            Logon log = new Logon();
            log.ShowDialog();
            if (log.DialogResult == DialogResult.OK)
            {
                if (log.textBox1.Text == "LOGON_PASSWORD_PLACEHOLDER")
                {
                    DodajU oke = new DodajU();
                    oke.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Brak lub błędne hasło", "Błędne hasło!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        #endregion

        #region CICHAAKTUALIZACJA
        public void CichaAktualizacja(bool cicha)
        {

            if (!cicha)
            {
                string nastepna = CheckNewVersion();
                string aktualna = Application.ProductVersion;

                System.Version v1 = new System.Version(nastepna);
                System.Version v2 = new System.Version(aktualna);

                int condition = v1.CompareTo(v2);

                if (condition > 0)
                {
                    MessageBox.Show("Dostępna jest nowa wersja programu: " + v1 + "\nKliknij OK aby rozpocząć aktualizację ...", "Aktualizacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (CopyConfigFile(nastepna, aktualna)) UpdateNow();
                }
                else if (condition < 0)
                {
                    MessageBox.Show("Wersja programu to " + v2 + " Dostępna jest " + v1 + "Nie wymaga aktualizacji.");
                }
                else
                {
                    MessageBox.Show("Wersja programu " + v1 + " jest taka sama. Nie wymaga aktualizacji. " + v2);
                }

            }
            else
            {
                string nastepna = CheckNewVersion();
                string aktualna = Application.ProductVersion;

                System.Version v1 = new System.Version(nastepna);
                System.Version v2 = new System.Version(aktualna);

                if (v1.CompareTo(v2) > 0)
                {
                    if (CopyConfigFile(nastepna, aktualna)) UpdateNow();
                }
            }
        }
        #endregion CICHAKTUALIZACJA
        #region Aktualizacja
        public bool CopyConfigFile(string nastepna, string aktualna)
        {
            string aktualnaFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
            string nastepnaFile = aktualnaFile.Replace(aktualna, nastepna);
            string nastepnaDir = nastepnaFile.Replace("user.config", ""); ;
            try
            {
                if (!System.IO.Directory.Exists(nastepnaDir))
                {
                    System.IO.Directory.CreateDirectory(nastepnaDir);
                }
                System.IO.File.Copy(aktualnaFile, nastepnaFile, true);
            }
            catch (Exception copyErrors)
            {
                MessageBox.Show("Nie udalo sie skopiowac konfiguracji!\n" + copyErrors.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        public string CheckNewVersion()
        {
            Uri ftpVersion = new Uri("ftp://" + Properties.Settings.Default.AdresSerwera + "/nexus4client/wersja");
            WebClient download_Version = new WebClient();
            //login to FTP server
            download_Version.Credentials = new NetworkCredential("FTP_USER_PLACEHOLDER", "FTP_PASSWORD_PLACEHOLDER");
            try
            {
                byte[] newFileData = download_Version.DownloadData(ftpVersion);
                return Encoding.UTF8.GetString(newFileData);
            }
            catch (WebException wb)
            {
                MessageBox.Show("Błąd sprawdzenia nowej wersji programu: \n" + wb, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "0.0.0.0";
            }
        }

        /// <summary>
        /// Streams the nexus4client FTP resource in binary mode into nexus.zip in the current
        /// working directory, 2048 bytes at a time, replacing any existing file. A Read result of 0
        /// ends the loop, and the using blocks close the response, stream and file even on error.
        /// </summary>
        public void GetMyNewVersion()
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + Properties.Settings.Default.AdresSerwera + "/nexus4client");
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.Credentials = new NetworkCredential("FTP_USER_PLACEHOLDER", "FTP_PASSWORD_PLACEHOLDER");
            request.UseBinary = true;
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            using (Stream responseStream = response.GetResponseStream())
            using (FileStream writer = new FileStream("./nexus.zip", FileMode.Create))
            {
                byte[] buffer = new byte[2048];

                int read = responseStream.Read(buffer, 0, buffer.Length);
                while (read > 0)
                {
                    writer.Write(buffer, 0, read);
                    read = responseStream.Read(buffer, 0, buffer.Length);
                }
            }
        }

        /// <summary>
        /// Starts nexusupdate.exe from the current working directory without a window and returns
        /// at once without waiting; a missing executable makes Start throw.
        /// </summary>
        public void UpdateNow()
        {
            var proc = new Process
            {
                StartInfo =
                {
                    UseShellExecute = false,
                    FileName = "nexusupdate.exe",
                    CreateNoWindow = true
                }
            };
            proc.Start();
        }

        #endregion

        #region OdczytWyslijUrzadzenia
        /// <summary>
        /// Polls devices one after another on the calling thread; each OdczytUrzadzenia can block
        /// until its SNMP request times out, so unreachable devices add their waits up.
        /// </summary>
        public void OdczytajWyslij()
        {
            int ilosc = OdczytajLpUrz();
            for (int i = 0; i < ilosc; i++)
            { OdczytUrzadzenia(i); }
        }

        /// <summary>
        /// Reads one device's settings from its 20-slot block, sends one SNMPv1 GET for eight or
        /// three object identifiers depending on the version slot, and stores the answer in the
        /// config and the database. With index 0, key is 7: serial from 4, version 7, host 8,
        /// timeout 9, port 10, community 11, and results go to 13 through 20. Any exception, such
        /// as an unreadable slot or an unreachable device, writes "Błąd odczytu!" into the
        /// timestamp slot instead.
        /// </summary>
        public void OdczytUrzadzenia(int keyx)
        {
            UdpTarget targ = null;
            try
            {
                // The version slot sits at 20·keyx+7, and every other slot is addressed relative
                // to it.
                int key = keyx * 20 + 7;
                string nrSeryjny = OdczytajKluczInt(key - 3);
                int wersja = Convert.ToInt32(OdczytajKluczInt(key));
                string host1 = OdczytajKluczInt(key + 1);
                int port = Convert.ToInt32(OdczytajKluczInt(key + 3));
                int timeout = Convert.ToInt32(OdczytajKluczInt(key + 2));
                string commun = OdczytajKluczInt(key + 4);
                int zawieszenie = Convert.ToInt32(OdczytajKluczInt(key + 5));


                string masterCzarnoCol = "1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.22";
                string masterColor = "1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.21";
                string licznikStron = "1.3.6.1.2.1.43.10.2.1.4.1.1";


                string multiCzarnoCol = "1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.1";
                string multiColor = "1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.2";
                string multiskanCzarno = "1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.3";
                string multiSkanColor = "1.3.6.1.4.1.367.3.2.1.2.24.1.1.5.4";

                AgentParameters param = new AgentParameters(new OctetString(commun));
                param.Version = SnmpVersion.Ver1;


                // UdpTarget takes the timeout in milliseconds and is given one retry.
                targ = new UdpTarget(new IpAddress(host1), port, timeout, 1);

                Pdu pdu = new Pdu(PduType.Get);

                // A positive version value selects the eight-binding request whose replies fill
                // every counter and toner slot; zero or below selects the three-binding request,
                // after which colour and toner slots are written as "0".
                if (wersja > 0)
                {
                    pdu.VbList.Add(masterCzarnoCol);
                    pdu.VbList.Add(masterColor);
                    pdu.VbList.Add(multiCzarnoCol);
                    pdu.VbList.Add(multiCzarnoCol);
                    pdu.VbList.Add(multiCzarnoCol);
                    pdu.VbList.Add(multiColor);
                    pdu.VbList.Add(multiskanCzarno);
                    pdu.VbList.Add(multiSkanColor);
                }
                else
                {
                    pdu.VbList.Add(licznikStron);
                    pdu.VbList.Add(licznikStron);
                    pdu.VbList.Add(licznikStron);
                }

                // A null result skips all writes and leaves the previous readings in place; a
                // non-zero error status is only shown, so the slots keep their old values then as
                // well.
                SnmpV1Packet result = (SnmpV1Packet)targ.Request(pdu, param);

                if (result != null)
                {
                    if (result.Pdu.ErrorStatus != 0)
                    {
                        MessageBox.Show("Błąd odczytu z urządzenia status: " + result.Pdu.ErrorStatus + " polecenie nr: " + result.Pdu.ErrorIndex);
                    }
                    else
                    {
                        if (wersja > 0)
                        {
                            // Slots key+6 to key+13 are written in order: timestamp, black
                            // counter, colour counter, scan total, then four toner values, each
                            // encrypted by ZmienKlucz and each reloading and saving the whole
                            // config file.
                            ZmienKlucz(key + 6, DateTime.Now.ToString());
                            ZmienKlucz(key + 7, result.Pdu.VbList[0].Value.ToString());  //bebechLiczCz
                            ZmienKlucz(key + 8, result.Pdu.VbList[1].Value.ToString());  //bebechLiczKol
                            // The scan figure is the integer sum of the third and fourth replies;
                            // int.Parse throws if either is not a plain integer, which lands in
                            // the catch after the timestamp and first two slots were already
                            // written.
                            int liczSkan = int.Parse(result.Pdu.VbList[2].Value.ToString()) + int.Parse(result.Pdu.VbList[3].Value.ToString());
                            ZmienKlucz(key + 9, liczSkan.ToString());  //bebechLiczSkan
                            ZmienKlucz(key + 10, result.Pdu.VbList[4].Value.ToString()); //toner_k
                            ZmienKlucz(key + 11, result.Pdu.VbList[5].Value.ToString()); //toner_c
                            ZmienKlucz(key + 12, result.Pdu.VbList[6].Value.ToString()); //toner_m
                            ZmienKlucz(key + 13, result.Pdu.VbList[7].Value.ToString()); //toner_Y
                            ZapisDoBazy(nrSeryjny, result.Pdu.VbList[0].Value.ToString(), result.Pdu.VbList[1].Value.ToString(), liczSkan.ToString(), result.Pdu.VbList[4].Value.ToString(), result.Pdu.VbList[5].Value.ToString(), result.Pdu.VbList[6].Value.ToString(), result.Pdu.VbList[7].Value.ToString());
                        }
                        else
                        {
                            ZmienKlucz(key + 6, DateTime.Now.ToString());
                            ZmienKlucz(key + 7, result.Pdu.VbList[0].Value.ToString()); //bebechLiczCz
                            // Here the scan total adds the second and third replies, and the
                            // database row gets "0" for colour and every toner.
                            int liczSkan = int.Parse(result.Pdu.VbList[1].Value.ToString()) + int.Parse(result.Pdu.VbList[2].Value.ToString());
                            ZmienKlucz(key + 8, "0");
                            ZmienKlucz(key + 9, liczSkan.ToString());  //bebechLiczSkan
                            ZmienKlucz(key + 10, "0"); //toner_k
                            ZmienKlucz(key + 11, "0"); //toner_c
                            ZmienKlucz(key + 12, "0"); //toner_m
                            ZmienKlucz(key + 13, "0"); //toner_y
                            ZapisDoBazy(nrSeryjny, result.Pdu.VbList[0].Value.ToString(), "0", liczSkan.ToString(), "0", "0", "0", "0");
                        }
                    }
                }
            }
            catch
            {
                // The block base is recomputed because key is declared inside the try and is out
                // of scope here; the error text is stored encrypted like any other value.
                int key_reset = keyx * 20 + 7;
                ZmienKlucz(key_reset + 6, "Błąd odczytu!");
            }
            finally { if (targ != null) targ.Close(); }
        }

        /// <summary>
        /// Opens its own connection, inserts one reading row into the table named after the serial
        /// number and commits, then in a second transaction stamps this program's version onto the
        /// client row whose NIP is decrypted from setting "2". The two commits are separate, so the
        /// reading stays stored even if the version update fails. Errors are shown, and the
        /// connection is disposed in finally.
        /// </summary>
        public void ZapisDoBazy(string NR_SERYJNYZ, string LICZNIK_CZ, string LICZNIK_KOL, string LICZNIK_SKAN, string TONER_K, string TONER_C, string TONER_M, string TONER_Y)
        {
            FbConnection conn = new FbConnection();
            try
            {
                conn.ConnectionString = "User ID=SYSDBA;Password=DB_PASSWORD_PLACEHOLDER;" + "Database=" + Properties.Settings.Default.AdresSerwera + ":/home/firebird/baza/nexus.fdb;" + "DataSource=" + Properties.Settings.Default.AdresSerwera + ";Charset=NONE;";
                conn.Open();
                FbTransaction transaction = conn.BeginTransaction();
                // Table and generator names cannot be parameters, so they go through Identyfikator
                // and must match what DodaNoweUrzadzenieIKlientaDoBazy created: serial ab1 gives
                // table "AB1" and generator "GEN_AB1_ID". The VALUES list relies on the column
                // order of that CREATE TABLE.
                FbCommand zapisz = new FbCommand("INSERT INTO " + Identyfikator(NR_SERYJNYZ) + " VALUES(GEN_ID(" + Identyfikator("GEN_" + NR_SERYJNYZ + "_ID") + ",1),CURRENT_TIMESTAMP, CURRENT_DATE, CURRENT_TIME, @LICZNIK_CZ, @LICZNIK_KOL, @LICZNIK_SKAN, @TONER_K, @TONER_C, @TONER_M, @TONER_Y)", conn, transaction);
                zapisz.Parameters.AddWithValue("@LICZNIK_CZ", LICZNIK_CZ);
                zapisz.Parameters.AddWithValue("@LICZNIK_KOL", LICZNIK_KOL);
                zapisz.Parameters.AddWithValue("@LICZNIK_SKAN", LICZNIK_SKAN);
                zapisz.Parameters.AddWithValue("@TONER_K", TONER_K);
                zapisz.Parameters.AddWithValue("@TONER_C", TONER_C);
                zapisz.Parameters.AddWithValue("@TONER_M", TONER_M);
                zapisz.Parameters.AddWithValue("@TONER_Y", TONER_Y);
                zapisz.ExecuteNonQuery();
                transaction.Commit();

                var wersja = Application.ProductVersion;
                // Setting "2" lies inside the first device's block, names 1 through 20.
                var NIP = Odszyfruj(OdczytajXml("2"));
                FbTransaction transaction1 = conn.BeginTransaction();
                FbCommand instruction0 = new FbCommand("UPDATE KLIENCI SET WERSJA = @WERSJA WHERE NIP = @NIP", conn, transaction1);
                instruction0.Parameters.AddWithValue("@WERSJA", wersja);
                instruction0.Parameters.AddWithValue("@NIP", NIP);
                instruction0.ExecuteNonQuery();
                transaction1.Commit();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally { conn.Dispose(); }
        }

        /// <summary>
        /// Registers a client and a device on the server: counts clients by NIP and inserts one if
        /// none exist, reads back its ID, then counts devices by serial. For an unknown serial, one
        /// transaction inserts the device row and creates its readings table and generator, giving
        /// ZapisDoBazy somewhere to write; for a known serial ZmienWBazie updates it on a second
        /// connection. Each step commits before the next, so a later failure leaves earlier steps
        /// in place.
        /// </summary>
        public void DodaNoweUrzadzenieIKlientaDoBazy(string NIPZ, string INFOZ, string NR_SERYJNYZ, string MARKAZ, string MODELZ, string ADRES_IP4Z)
        {
            int czyJestKlient;
            FbConnection conn = new FbConnection();
            try
            {
                conn.ConnectionString = "User ID=SYSDBA;Password=DB_PASSWORD_PLACEHOLDER;" + "Database=" + Properties.Settings.Default.AdresSerwera + ":/home/firebird/baza/nexus.fdb;" + "DataSource=" + Properties.Settings.Default.AdresSerwera + ";Charset=NONE;";
                conn.Open();

                FbTransaction transaction0 = conn.BeginTransaction();
                FbCommand instruction1 = new FbCommand("SELECT COUNT(*) FROM KLIENCI WHERE NIP = @NIP", conn, transaction0);
                instruction1.Parameters.AddWithValue("@NIP", NIPZ);
                czyJestKlient = Convert.ToInt32(instruction1.ExecuteScalar());
                var wersja = Application.ProductVersion;
                transaction0.Commit();

                if (czyJestKlient < 1)
                {
                    FbTransaction transaction1 = conn.BeginTransaction();
                    FbCommand zapisz1 = new FbCommand("INSERT INTO KLIENCI VALUES(GEN_ID(GEN_KLIENCI_ID,1), @NIP, @INFO, @WERSJA)", conn, transaction1);
                    zapisz1.Parameters.AddWithValue("@NIP", NIPZ);
                    zapisz1.Parameters.AddWithValue("@INFO", INFOZ);
                    zapisz1.Parameters.AddWithValue("@WERSJA", wersja);
                    zapisz1.ExecuteNonQuery();
                    transaction1.Commit();
                }
                int ID_KLIENTA = -2;
                FbTransaction transaction2 = conn.BeginTransaction();
                FbCommand instruction2 = new FbCommand("SELECT ID_KLIENTA FROM KLIENCI WHERE NIP = @NIP", conn, transaction2);
                instruction2.Parameters.AddWithValue("@NIP", NIPZ);
                // The direct cast needs ExecuteScalar to return a boxed Int32; if no row matches
                // the NIP the result is null, the cast throws and the catch reports code 501.
                ID_KLIENTA = (int)instruction2.ExecuteScalar();
                transaction2.Commit();


                FbTransaction transaction3 = conn.BeginTransaction();
                FbCommand instruction3 = new FbCommand("SELECT COUNT(*) FROM URZADZENIA WHERE NR_SERYJNY = @NR_SERYJNY", conn, transaction3);
                instruction3.Parameters.AddWithValue("@NR_SERYJNY", NR_SERYJNYZ);
                int czyJestUrzadzenie = Convert.ToInt32(instruction3.ExecuteScalar());
                transaction3.Commit();


                if (czyJestUrzadzenie == 0)
                {
                    FbTransaction transaction4 = conn.BeginTransaction();
                    FbCommand instruction4 = new FbCommand("INSERT INTO URZADZENIA VALUES(GEN_ID(GEN_URZADZENIA_ID,1), @ID_KLIENTA, @NR_SERYJNY, @MARKA, @MODEL, @ADRES_IP4)", conn, transaction4);
                    instruction4.Parameters.AddWithValue("@ID_KLIENTA", ID_KLIENTA);
                    instruction4.Parameters.AddWithValue("@NR_SERYJNY", NR_SERYJNYZ);
                    instruction4.Parameters.AddWithValue("@MARKA", MARKAZ);
                    instruction4.Parameters.AddWithValue("@MODEL", MODELZ);
                    instruction4.Parameters.AddWithValue("@ADRES_IP4", ADRES_IP4Z);
                    // This column order is what ZapisDoBazy's positional INSERT fills.
                    FbCommand instruction4_1 = new FbCommand("CREATE TABLE " + Identyfikator(NR_SERYJNYZ) + " (ID INTEGER NOT NULL, DATACZAS TIMESTAMP, DATA DATE, CZAS TIME, LICZNIK_CZ INTEGER, LICZNIK_KOL INTEGER, LICZNIK_SKAN INTEGER, TONER_K INTEGER, TONER_C INTEGER, TONER_M INTEGER, TONER_Y INTEGER, PRIMARY KEY (ID))", conn, transaction4);
                    FbCommand instruction5 = new FbCommand("CREATE GENERATOR " + Identyfikator("GEN_" + NR_SERYJNYZ + "_ID"), conn, transaction4);
                    instruction4.ExecuteNonQuery();
                    instruction4_1.ExecuteNonQuery();
                    instruction5.ExecuteNonQuery();
                    transaction4.Commit();
                }
                else
                {
                    ZmienWBazie(ID_KLIENTA, NR_SERYJNYZ, MARKAZ, MODELZ, ADRES_IP4Z);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd dodawania do Bazy. KOD: 501\nPrzy dodawaniu urządzenia pojawił się błąd w uzupełnianych polach! " + ex.Message);
            }
            finally { conn.Dispose(); }
        }

        /// <summary>
        /// Updates make, model and IPv4 address of the device row matched by serial number, in its
        /// own connection and transaction, and shows code 502 on failure.
        /// </summary>
        public void ZmienWBazie(int idKlienta, string upNrSeryjny, string upMarka, string upModel, string upAdresIp)
        {
            FbConnection conn = new FbConnection();
            try
            {
                conn.ConnectionString = "User ID=SYSDBA;Password=DB_PASSWORD_PLACEHOLDER;" + "Database=" + Properties.Settings.Default.AdresSerwera + ":/home/firebird/baza/nexus.fdb;" + "DataSource=" + Properties.Settings.Default.AdresSerwera + ";Charset=NONE;";
                conn.Open();

                FbTransaction transaction = conn.BeginTransaction();
                FbCommand instruction = new FbCommand("UPDATE URZADZENIA SET MARKA = @MARKA, MODEL = @MODEL, ADRES_IP4 = @ADRES_IP4 WHERE NR_SERYJNY = @NR_SERYJNY", conn, transaction);
                instruction.Parameters.AddWithValue("@MARKA", upMarka);
                instruction.Parameters.AddWithValue("@MODEL", upModel);
                instruction.Parameters.AddWithValue("@ADRES_IP4", upAdresIp);
                instruction.Parameters.AddWithValue("@NR_SERYJNY", upNrSeryjny);
                instruction.ExecuteNonQuery();
                transaction.Commit();
            }
            catch (Exception oops)
            {
                MessageBox.Show("Błąd aktualizaji urządzenia w bazie! KOD: 502\n" + oops.Message);
            }
            finally { conn.Dispose(); }
        }

        /// <summary>
        /// Returns true when a connection to the database opens; only FbException maps to false,
        /// any other exception propagates, and the using block closes the connection either way.
        /// </summary>
        public bool isServerFbConnected()
        {
            using (FbConnection FbPolaczenie = new FbConnection("User ID=SYSDBA;Password=DB_PASSWORD_PLACEHOLDER;Database=" + Properties.Settings.Default.AdresSerwera + ":/home/firebird/baza/nexus.fdb;DataSource=" + Properties.Settings.Default.AdresSerwera + ";Charset=NONE;"))
            {
                try
                {
                    FbPolaczenie.Open();
                    return true;
                }
                catch (FbException)
                {
                    return false;
                }
            }
        }

        #endregion 

        #region connection
        private string oneConn()
        {
            return Odszyfruj(partc0nn1) + partconn21 + partconn321 + partconn4321;
        }
        /// <summary>
        /// Clamp(15, 0, 10) gives 10 and Clamp(-3, 0, 10) gives 0; when min exceeds max, any value
        /// below min returns min.
        /// </summary>
        public static int Clamp(int value, int min, int max)
        {
            return (value < min) ? min : (value > max) ? max : value;
        }
        /// <summary>
        /// Uppercases the name, doubles each embedded double quote and wraps it in double quotes,
        /// e.g. ab"1 becomes "AB""1". Quoted Firebird identifiers are case-sensitive, so
        /// uppercasing makes the CREATE and later INSERT statements agree however the serial was
        /// typed.
        /// </summary>
        private static string Identyfikator(string nazwa)
        {
            return "\"" + nazwa.ToUpperInvariant().Replace("\"", "\"\"") + "\"";
        }
        #endregion connection

        #region SzyfrowaniePlikow
        /// <summary>
        /// Encrypts UTF-8 text with TripleDES in ECB mode with PKCS7 padding, using the 16-byte MD5
        /// of KluczSzyfrujacy as key, and returns Base64. On any failure, including a null input
        /// that GetBytes rejects, it shows a message and returns the input unencrypted.
        /// </summary>
        public string Szyfruj(string sz_dane)
        {
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(sz_dane);
                using (MD5CryptoServiceProvider mdHash = new MD5CryptoServiceProvider())
                {
                    byte[] key = mdHash.ComputeHash(Encoding.UTF8.GetBytes(KluczSzyfrujacy));
                    using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider { Key = key, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
                    {
                        byte[] result = tdes.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length);
                        sz_dane = Convert.ToBase64String(result, 0, result.Length);
                        return sz_dane;
                    }
                }
            }
            catch { MessageBox.Show("Błąd odczytu sz_dane"); return sz_dane; }
        }

        /// <summary>
        /// Reverses Szyfruj by Base64-decoding, decrypting with the same key and mode and decoding
        /// UTF-8. Input that is not valid Base64 or fails to decrypt returns an empty string, so
        /// callers cannot tell a failed decrypt from an empty value.
        /// </summary>
        public string Odszyfruj(string od_dane)
        {
            try
            {
                byte[] bytes1 = Convert.FromBase64String(od_dane);
                using (MD5CryptoServiceProvider mdHash = new MD5CryptoServiceProvider())
                {
                    byte[] key = mdHash.ComputeHash(Encoding.UTF8.GetBytes(KluczSzyfrujacy));
                    using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider { Key = key, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
                    {
                        byte[] result = tdes.CreateDecryptor().TransformFinalBlock(bytes1, 0, bytes1.Length);
                        od_dane = Encoding.UTF8.GetString(result);
                        return od_dane;
                    }
                }
            }
            catch { return ""; }
        }

        #endregion

        #region MODYFIKACJAXML
        /// <summary>
        /// Removes the first setting with this name from the per-user config; a missing name makes
        /// First throw, and the error is shown with the file left unchanged.
        /// </summary>
        private void UsunXml(string nazwa)
        {
            try
            {
                XDocument xdoc = XDocument.Load(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                xdoc.Descendants("setting").Where(x => x.Attribute("name").Value == nazwa).First().Remove();
                xdoc.Save(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
            }
            catch (Exception tropiXML)
            {
                MessageBox.Show(tropiXML.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends a setting element with serializeAs String under the
        /// nexus4client.Properties.Settings element. An existing setting of the same name stays in
        /// place, and OdczytajXml then returns the later one because it keeps the last match.
        /// </summary>
        private void DodajXml(string nazwa, string nowa)
        {
            try
            {
                XDocument xdoc = XDocument.Load(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                XElement xElement = xdoc.Descendants().Where(x => x.Name == "nexus4client.Properties.Settings").First();
                XElement pom = new XElement("setting", new XAttribute("name", nazwa), new XAttribute("serializeAs", "String"));//<setting name="LiczbaUrzadzen" serializeAs="String"> <value /></setting>
                pom.Add(new XElement("value", nowa));
                xElement.Add(pom);
                xdoc.Save(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
            }
            catch (Exception tropiXMLa)
            {
                MessageBox.Show(tropiXMLa.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the text unencrypted into the first setting of this name; a missing name is
        /// reported, not created.
        /// </summary>
        public void ZmienXml(string nazwa, string nowa)
        {
            try
            {
                XDocument xdoc = XDocument.Load(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                xdoc.Descendants("setting").Where(x => x.Attribute("name").Value == nazwa).First().SetElementValue("value", nowa);
                xdoc.Save(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
            }
            catch (Exception tropiXMLaa)
            {
                MessageBox.Show(tropiXMLaa.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Like ZmienXml but stores the value through Szyfruj, so it must be read back through a
        /// decrypting reader such as OdczytajKlucz.
        /// </summary>
        public void ZmienISzyfrujXml(string nazwa, string nowa)
        {
            try
            {
                XDocument xdoc = XDocument.Load(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                xdoc.Descendants("setting").Where(x => x.Attribute("name").Value == nazwa).First().SetElementValue("value", Szyfruj(nowa));
                xdoc.Save(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
            }
            catch (Exception tropiXMLaaa)
            {
                MessageBox.Show(tropiXMLaaa.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the stored text of setting zPozycji into setting naPozycje and saves; the text is
        /// copied as already encrypted, and the source keeps its value, so callers remove or
        /// overwrite it themselves. A missing target makes First throw and the error is reported.
        /// </summary>
        private void PrzeniesXml(string zPozycji, string naPozycje)
        {
            try
            {
                XDocument xdoc = XDocument.Load(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                foreach (XElement y in xdoc.Descendants().Where(x => x.Name == "setting" && x.Attribute("name").Value == zPozycji))
                {
                    string value = y.Value;
                    xdoc.Descendants("setting").Where(x => x.Attribute("name").Value == naPozycje).First().SetElementValue("value", value);
                    xdoc.Save(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                }
            }
            catch (Exception trop)
            {
                MessageBox.Show(trop.Message, "Błąd przeniesienia", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the raw, still-encrypted text of the setting, the last one when several share
        /// the name, or "-1" when none matches. A file that cannot be loaded is reported with code
        /// 111 and also returns "-1".
        /// </summary>
        public string OdczytajXml(string nazwa)
        {
            string x = "-1";
            try
            {
                IEnumerable<XElement> source = XDocument.Load(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath).Descendants();
                
                foreach (var y in from x1 in source.Where(e => e.Name == "setting" && e.Attribute("name").Value == nazwa) select x1)
                {
                    x = y.Value;
                }
                return x;
            }
            catch (Exception)
            {
                MessageBox.Show("Próba odczytu pliku konfiguracyjnego nie powiodła się! Kod błędu: 111 " + x);
                return x;
            }
        }

        /// <summary>
        /// Enumerates the LiczbaUrzadzen settings only to prove the file loads and parses. A
        /// missing or malformed file, or a setting without a name attribute, makes it write a fresh
        /// file and return false.
        /// </summary>
        public bool SprawdzCzyJestXML()
        {
            try
            {
                IEnumerable<XElement> source = XDocument.Load(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath).Descendants();
                foreach (XElement y in from x1 in source.Where(x => x.Name == "setting" && x.Attribute("name").Value == "LiczbaUrzadzen") select x1)
                {
                    var x = y.Value;
                }
                return true;
            }
            catch
            {
                UtworzNowegoXml();
                return false;
            }
        }

        private int StringToInt(string nazwa)
        {
            return int.Parse(nazwa);
        }

        /// <summary>
        /// Writes a minimal per-user config with LiczbaUrzadzen 0 and NewVersionInstalled False,
        /// creating the versioned folder first since it may not exist yet. An existing file is
        /// overwritten, which drops every device block.
        /// </summary>
        public void UtworzNowegoXml()
        {
            XDocument xdoc = new XDocument(new XElement("configuration", new XElement("userSettings", new XElement("nexus4client.Properties.Settings",
                            new XElement("setting", new XAttribute("name", "LiczbaUrzadzen"), new XAttribute("serializeAs", "String"), new XElement("value", "0")),
                            new XElement("setting", new XAttribute("name", "NewVersionInstalled"), new XAttribute("serializeAs", "String"), new XElement("value", "False"))))));
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath));

            xdoc.Save(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
        }

        /// <summary>
        /// Removes device number cell, counted from 1, and shifts later blocks down by 20 slots.
        /// With three devices and cell 1, slots 22 to 60 are copied onto 2 to 40, then 60 down to
        /// 41 are removed and the count becomes 2. When cell is the last device, only its 20 slots
        /// are removed, and with a single device slots 1 to 20 go.
        /// </summary>
        public void UsunUrzadzenie(int cell)
        {
            int urzadzenia = OdczytajLpUrz();
            if (urzadzenia == 1)
            {
                for (int i = 1; i < 21; i++) { UsunXml(i.ToString()); }
                ZmienXml("LiczbaUrzadzen", 0.ToString());
            }
            else if (urzadzenia > 1)
            {
                // The block for cell spans 20(cell−1)+1 to 20·cell, so the shift starts at its
                // second slot; koniec is the last slot in use and poczX the last slot of the block
                // before it.
                int pierwszyOdczyt = ((cell - 1) * 20) + 2;
                int koniec = urzadzenia * 20;
                int poczX = koniec - 20;
                if (cell != urzadzenia)
                {
                    while (koniec != poczX)
                    {
                        if (pierwszyOdczyt > poczX)
                        {
                            for (int iq = koniec; iq > poczX; iq--) { UsunXml(iq.ToString()); }
                            break;
                        }
                        var helper = (pierwszyOdczyt + 20).ToString();
                        PrzeniesXml(helper, pierwszyOdczyt.ToString());
                        pierwszyOdczyt++;
                    }
                    ZmienXml("LiczbaUrzadzen", (urzadzenia - 1).ToString());
                }
                else if (cell == urzadzenia)
                {
                    while (koniec != poczX)
                    {
                        if (koniec == poczX)
                        {
                            break;
                        }
                        UsunXml(koniec.ToString());
                        koniec--;
                    }
                    ZmienXml("LiczbaUrzadzen", (urzadzenia - 1).ToString());
                }
            }
        }

        /// <summary>
        /// Opens the PoprawU dialog for the given cell and waits until it closes.
        /// </summary>
        public void zamianaUrzadzenia(int cell)
        {
            PoprawU popraw = new PoprawU(cell);
            popraw.ShowDialog();
        }

        #endregion MODYFIKACJAXML

        #region SPRAWDZPOLACZENIE
        /// <summary>
        /// Sends one SNMPv1 GET to port 161 with a 2000 ms timeout and one retry, and returns true
        /// whenever Request returns without throwing; the reply's content and error status are not
        /// inspected. The target is closed in finally before either result is returned.
        /// </summary>
        public bool sprawdzPolaczenie(string host1, string commun)
        {
            string odczytowaneOid = "1.3.6.1.2.1.6.11.0";
            int port = 161;
            int zawieszenie = 2000;
            AgentParameters param = new AgentParameters(new OctetString(commun));
            param.Version = SnmpVersion.Ver1;
            UdpTarget targ = new UdpTarget(new IpAddress(host1), port, zawieszenie, 1);
            Pdu pdu = new Pdu(PduType.Get);
            pdu.VbList.Add(odczytowaneOid);
            try
            {
                SnmpV1Packet result = (SnmpV1Packet)targ.Request(pdu, param);
            }
            catch
            {
                return false;
            }
            finally { targ.Close(); }
            return true;
        }
        #endregion
        #endregion
    }
}
