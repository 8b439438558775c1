/*
 * Looks up or installs an X.509 certificate taken from a password-protected file in the local
 * machine's certificate stores, and removes certificates by serial number or by issuer. One lazily
 * created instance serves all callers. InstallOrQueryCertificate checks that the file exists and
 * reads its serial number. It then searches for that number with GetFixSerialCert, and only when
 * nothing is found does it run InstallCertificate and search again. Every method sends
 * certificates of type Client to the Root store and any other type to the My store, both under
 * LocalMachine. Each public method catches its own exceptions, logs them through LogApp and
 * returns null, an empty string or false instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using NLogAPP;

namespace ZenteNia
{
    public class CertificateManage
    {
        /// <summary>
        /// Lazy with its default mode builds the instance once, on the first read of Instance, even
        /// when several threads read it at the same time.
        /// </summary>
        private static readonly Lazy<CertificateManage> CertifiManageInstance = new Lazy<CertificateManage>(() => new CertificateManage());
        public static CertificateManage Instance => CertifiManageInstance.Value;

        /// <summary>
        /// Takes the directory part of x509Path and collects files whose full names end with
        /// certificateName plus ".pfx" or ".p12", or with "ca.p12". For example,
        /// "C:\certs\server.pfx" with "server" scans C:\certs and matches server.pfx and
        /// server.p12. EndsWith is a plain suffix test, so "myserver.pfx" matches as well.
        /// </summary>
        private List<string> GetCertificatesPath(string x509Path, string certificateName)
        {
            List<string> listRes = new List<string>();
            try
            {
                // Only a backslash is searched for. If the path has none, LastIndexOf gives -1,
                // Substring throws, and the catch returns null instead of a list.
                int index = x509Path.LastIndexOf("\\");
                DirectoryInfo dirInfo = new DirectoryInfo(x509Path.Substring(0, index));
                foreach (var fileInfo in dirInfo.GetFiles())
                {
                    if (!string.IsNullOrEmpty(fileInfo.FullName))
                    {
                        if (fileInfo.FullName.EndsWith(certificateName + ".pfx")
                            || fileInfo.FullName.EndsWith(certificateName + ".p12")
                            || fileInfo.FullName.EndsWith("ca.p12"))
                        {
                            listRes.Add(fileInfo.FullName);
                        }
                    }
                }
                return listRes;
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the path unchanged when the file exists and an empty string otherwise;
        /// InstallOrQueryCertificate takes an empty result to mean the file is missing.
        /// </summary>
        private string GetFixCertificatesPath(string x509Path)
        {
            try
            {
                if (File.Exists(x509Path))
                    return x509Path;

                return string.Empty;
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Sizes the buffer to the file length and fills it with one Read call. Any exception gives
        /// null, which InstallCertificate treats as nothing to install.
        /// </summary>
        private byte[] ReadFile(string fileName)
        {
            try
            {
                FileStream pFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                int pReadByte = (int)pFileStream.Length;
                byte[] _byteData = new byte[pReadByte];

                pReadByte = pFileStream.Read(_byteData, 0, pReadByte);
                pFileStream.Close();
                return _byteData;
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Imports the file with its private key into the machine key store and re-imports it until
        /// the key comes out as an RSACryptoServiceProvider. It then rebuilds that key over the
        /// same persisted container and adds the certificate to Root (Client) or My (other types).
        /// If no pass yields such a key, nothing is added and only the per-pass errors are logged.
        /// </summary>
        private void InstallCertificate(string x509Path, string x509password, NetOperate.CertificatesType findCertifiType)
        {
            try
            {
                byte[] certificateBytes = ReadFile(x509Path);

                // MachineKeySet places the private key in the machine key store, PersistKeySet
                // keeps its container after the object is released, and Exportable is required
                // because the loop below calls Export.
                X509KeyStorageFlags storageFlags =
                   X509KeyStorageFlags.MachineKeySet |
                   X509KeyStorageFlags.Exportable |
                   X509KeyStorageFlags.PersistKeySet;

                if (certificateBytes != null)
                {
                    X509Certificate2 firstCert = new X509Certificate2(certificateBytes, x509password, storageFlags);
                    string debug = string.Empty;
                    X509Certificate2 cert = null;
                    RSACryptoServiceProvider privatekey = null;
                    // Pfx is tried first and SerializedCert second; the loop stops at the first
                    // format whose re-imported copy exposes an RSACryptoServiceProvider key.
                    foreach (var val in new int[] { (int)X509ContentType.Pfx, (int)X509ContentType.SerializedCert })
                    {
                        try
                        {
                            string contentTypeName = Enum.GetName(typeof(X509ContentType), val);
                            // debug records which format pass ran last, so the error log and the
                            // success log name it.
                            debug = string.Format("ReadableKEY USE key:{0},value:{1}", contentTypeName, val);
                            cert = new X509Certificate2(
                                firstCert.Export((X509ContentType)val, x509password)
                                , x509password, storageFlags);

                            // Any private key that is not an RSACryptoServiceProvider gives null
                            // here, and the loop moves on to the next format.
                            privatekey = cert.PrivateKey as RSACryptoServiceProvider;
                            if (cert != null && privatekey != null)
                                break;
                        }
                        catch (Exception ex)
                        {
                            // An exception in one format pass is logged with the file path and
                            // that pass's label, and the loop continues with the next format.
                            LogApp.Instance.logger.Error(x509Path + " ," + debug + " ," + ex.Message);
                        }
                    }

                    if (cert != null && privatekey != null)
                    {
                        // Copying the provider type, container name, provider name and security
                        // descriptor makes the RSACryptoServiceProvider below open the container
                        // that already holds the imported key, instead of generating a new one.
                        CspParameters cp = new CspParameters(privatekey.CspKeyContainerInfo.ProviderType);
                        cp.Flags = CspProviderFlags.UseMachineKeyStore | CspProviderFlags.UseArchivableKey;
                        cp.KeyContainerName = privatekey.CspKeyContainerInfo.KeyContainerName;
                        cp.ProviderName = privatekey.CspKeyContainerInfo.ProviderName;
                        cp.CryptoKeySecurity = privatekey.CspKeyContainerInfo.CryptoKeySecurity;
                        // Mono keeps no access rules on key containers (CryptoKeySecurity is null) and cannot
                        // set a certificate's private key: there the certificate is stored as read from the file.
                        if (cp.CryptoKeySecurity != null)
                        {
                            // Adds a GenericRead allow rule for the current Windows user to the
                            // security descriptor held in cp, which the new key object receives.
                            cp.CryptoKeySecurity.AddAccessRule(new CryptoKeyAccessRule(
                                WindowsIdentity.GetCurrent().User,
                                CryptoKeyRights.GenericRead, AccessControlType.Allow));

                            RSACryptoServiceProvider rsaKey = new RSACryptoServiceProvider(cp);
                            cert.PrivateKey = rsaKey;
                        }

                        X509Store store = null;
                        // The store choice here matches GetFixSerialCert and
                        // RemoveCertificatesBySerialNumber, so the later search looks in the store
                        // that received the certificate.
                        if (findCertifiType == NetOperate.CertificatesType.Client)
                            store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                        else
                        {
                            store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                        }
                        if (store != null)
                        {
                            // ReadWrite is required for Add; the store is closed straight
                            // afterwards.
                            store.Open(OpenFlags.ReadWrite);
                            store.Add(cert);
                            store.Close();
                            LogApp.Instance.logger.Error(x509Path + " install success ............" + debug);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Searches by serial number with validOnly set to true. A certificate that is present but
        /// fails validation is therefore reported as not found, and the caller installs it again.
        /// For Client the Root store is opened read-only and the first match is returned.
        /// </summary>
        private X509Certificate GetFixSerialCert(string serialNumber, string pathCertificate, string x509password, NetOperate.CertificatesType findCertifiType)
        {
            X509Certificate2 resCert = null;
            try
            {
                if (findCertifiType == NetOperate.CertificatesType.Client)
                {
                    using (X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine))
                    {
                        store.Open(OpenFlags.ReadOnly);
                        X509Certificate2Collection findcersQurey = store.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, true);
                        if (findcersQurey.Count > 0)
                        {
                            resCert = findcersQurey[0];
                        }
                        store.Close();
                    }
                    return resCert;
                }
                using (X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine))
                {
                    // OpenExistingOnly makes Open fail rather than create a missing store; with no
                    // ReadWrite flag the store is opened read-only.
                    store.Open(OpenFlags.OpenExistingOnly);
                    X509Certificate2Collection findcersQurey = store.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, true);
                    if (findcersQurey.Count > 0)
                    {
                        try
                        {
                            // Gathers diagnostics only: the key's unique container name, plus
                            // whether a serialized re-import still lists a key container in its
                            // verbose text.
                            RSACryptoServiceProvider oldPrivateKey = findcersQurey[0].PrivateKey as RSACryptoServiceProvider;

                            string res = "UniqueKeyCN=";
                            if (oldPrivateKey != null && oldPrivateKey.CspKeyContainerInfo != null)
                                res += oldPrivateKey.CspKeyContainerInfo.UniqueKeyContainerName;

                            // If Export or the re-import throws, resCert stays null and the method
                            // returns null, so the caller treats the certificate as missing.
                            resCert = new X509Certificate2(findcersQurey[0].Export(X509ContentType.SerializedCert, x509password), x509password);
                            res += (resCert == null) ? "Read Success: false" : string.Format("  Read Success: {0}", resCert.ToString(true).Contains("Unique Key Container Name"));
                            LogApp.Instance.logger.Error(res);

                            // The store's own first match is what is returned; the re-imported
                            // copy serves only for the log line above.
                            resCert = findcersQurey[0];
                        }
                        catch (Exception e)
                        {
                            LogApp.Instance.logger.Error("===== find certificate ：" + e.Message);
                        }
                    }
                    store.Close();
                }
                return resCert;
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Logs whether the certificate's verbose text mentions a unique key container, which shows
        /// whether a private key is attached; a null certificate is ignored.
        /// </summary>
        private void Printinfo(X509Certificate2 result)
        {
            if (result != null)
            {
                try
                {
                    StringBuilder infostr = new StringBuilder();
                    infostr.AppendFormat("Certificate pricate key success: {0}", result.ToString(true).Contains("Unique Key Container Name"));
                    LogApp.Instance.logger.Error(infostr.ToString());
                }
                catch (Exception ex)
                {
                    LogApp.Instance.logger.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// Removes every certificate in the given store whose Issuer text contains the fixed issuer
        /// string in deleteX509issuer. Contains is a substring test, so an issuer that holds this
        /// text among other fields matches too.
        /// </summary>
        private void RemoveCertificateByStore(StoreName storeName, StoreLocation storeLocation)
        {
            string deleteX509issuer = "OU=braletia, O=braletia, L=SZ, S=SZ, C=CN";
            // 彻底卸载根证书
            try
            {
                using (X509Store store = new X509Store(storeName, storeLocation))
                {
                    // ReadWrite is needed for Remove.
                    store.Open(OpenFlags.MaxAllowed | OpenFlags.ReadWrite);
                    var list = new X509Certificate2Collection(store.Certificates); // Mono hands out the store's own list, which Remove changes
                    if (list.Count > 0)
                    {
                        X509Certificate2Enumerator enumerator = list.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            X509Certificate2 certificate = enumerator.Current;
                            if (certificate.Issuer.Contains(deleteX509issuer))
                            {
                                // Each removal is logged with its serial number before it happens.
                                LogApp.Instance.logger.Error("Remove certificate id=" + certificate.SerialNumber);

                                store.Remove(certificate);
                            }
                        }
                    }
                    store.Close();
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Removes every certificate in Root (Client) or My (other types) whose SerialNumber equals
        /// serialNumbers. The == test needs the same hexadecimal text, including letter case. The
        /// result is true when at least one certificate was removed, and false for null or empty
        /// input, no match, or any exception, even one raised after some removals.
        /// </summary>
        public bool RemoveCertificatesBySerialNumber(string serialNumbers, NetOperate.CertificatesType findCertifiType)
        {
            bool resFlag = false;

            try
            {
                if (serialNumbers != null && serialNumbers.Length > 0)
                {
                    X509Store store = null;
                    if (findCertifiType == NetOperate.CertificatesType.Client)
                        store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                    else
                        store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                    if (store != null)
                    {
                        store.Open(OpenFlags.MaxAllowed | OpenFlags.ReadWrite);
                        var list = new X509Certificate2Collection(store.Certificates); // Mono hands out the store's own list, which Remove changes
                        if (list.Count > 0)
                        {
                            X509Certificate2Enumerator enumerator = list.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                X509Certificate2 certificate = enumerator.Current;
                                if (certificate.SerialNumber == serialNumbers)
                                {
                                    LogApp.Instance.logger.Error("Remove certificate id=" + certificate.SerialNumber);

                                    store.Remove(certificate);

                                    resFlag = true;
                                }
                            }
                        }
                        store.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
                resFlag = false;
            }

            return resFlag;
        }


        /// <summary>
        /// Clears matching certificates first from Root and then from My, both under LocalMachine.
        /// RemoveCertificateByStore catches its own errors, so a failure in the Root pass does not
        /// stop the My pass.
        /// </summary>
        public void RemoveCertificatesOfedan()
        {
            // 彻底卸载根证书
            try
            {
                RemoveCertificateByStore(StoreName.Root, StoreLocation.LocalMachine);
                RemoveCertificateByStore(StoreName.My, StoreLocation.LocalMachine);
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Opens the file with its password and returns the serial number as a hexadecimal string,
        /// or an empty string if the file cannot be opened, for example because of a wrong
        /// password.
        /// </summary>
        public string GetSerialNumber(string pathCertificate, string paswCertificate)
        {
            try
            {
                X509Certificate certificate = new X509Certificate(pathCertificate, paswCertificate);
                return certificate.GetSerialNumberString();
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// serverPort appears only in the log message. A wrong password throws when the file is
        /// opened, and the outer catch returns null.
        /// </summary>
        public X509Certificate InstallOrQueryCertificate(string pathCertificate, string paswCertificate, NetOperate.CertificatesType findCertifiType, int serverPort = 0)
        {
            try
            {
                if (string.IsNullOrEmpty(GetFixCertificatesPath(pathCertificate)))
                {
                    LogApp.Instance.logger.Error("find Certificate fail,can not find certificate : " + pathCertificate);
                    return null;
                }


                //有效性检查
                X509Certificate certificate = new X509Certificate(pathCertificate, paswCertificate);
                // The file's serial number is the only link between the file and the store entry,
                // both for the first search and for the search after installing.
                string serialNumber = certificate.GetSerialNumberString();
                certificate = GetFixSerialCert(serialNumber, pathCertificate, paswCertificate, findCertifiType);
                if (certificate == null)
                {
                    LogApp.Instance.logger.Error("find Certificate fail,Please install certificate: " + pathCertificate);
                    // Installs, then searches once more. If the certificate is still not found,
                    // for instance because it fails validation, null is returned.
                    InstallCertificate(pathCertificate, paswCertificate, findCertifiType);
                    certificate = GetFixSerialCert(serialNumber, pathCertificate, paswCertificate, findCertifiType);
                }
                else
                {
                    LogApp.Instance.logger.Error("&& SSL " + serverPort + ",serialNumber=" + serialNumber + ",find Certificate success=" + pathCertificate + ",Certificate has installed");
                }
                return certificate;
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
                return null;
            }
        }
    }
}
