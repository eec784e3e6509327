// Stand-in for the back-office server of the mobile program: the operations of the web service
// <base>/PelmeviaMobileAssetService, answered from the server's data folder (see ServerData).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

using MobileAsset.AssetTrackingService;
using IPSyncError = Pelmevia.IPSyncMobile.IPSyncService.PelmeviaError;
using IPSyncOperation = Pelmevia.IPSyncMobile.IPSyncService.IPSyncOperation;
using Direction = Pelmevia.IPSyncMobile.IPSyncService.IPSyncOperationIPSyncDataTransferDirection;

namespace Pelmevia.ServerStandIn
{
    /// <summary>
    /// The service's operations; each public method is one SOAP operation of the same name. A
    /// connection token stands for a login of one device; it is connected once its user, password and
    /// company have been accepted.
    /// </summary>
    public class PelmeviaMobileAssetService
    {
        private const int CommandConnect = 1;
        private const int CommandGetSdfData = 1000;
        private const int CommandPushTran = 1002;
        private const int CommandGetCabFile = 2000;

        /// <summary>
        /// The licence server refuses every device: an upload is always answered with this device-licence code.
        /// </summary>
        private const int DeviceLicenceRefused = 2;

        private class Session
        {
            public string UserName;
            public string Password;
            public string CompanyName;
            public string DeviceName;
            public ServerData.CompanyData Company;
        }

        private class Transfer
        {
            public Session Session;
            public IPSyncOperation Operation;
            public string FileName;
            public bool Upload;
        }

        private readonly ServerData m_data;
        private readonly Dictionary<string, Session> m_sessions = new Dictionary<string, Session>();
        private readonly Dictionary<string, Transfer> m_transfers = new Dictionary<string, Transfer>();

        public PelmeviaMobileAssetService(ServerData data)
        {
            m_data = data;
        }

        #region MobileAssetService
        public bool TestServiceConnection()
        {
            return m_data.Companies.Count > 0;
        }

        public int IsDeviceNameUnique(string deviceName, string deviceUUID, string deviceType, string deviceModel, bool checkPreviouslyUsedDevice,
            out string suggestedDeviceName, out PelmeviaError error)
        {
            int nResult = m_data.RegisterDeviceName(deviceName, deviceUUID, deviceType, deviceModel, checkPreviouslyUsedDevice, out suggestedDeviceName);
            error = (nResult == 0) ? null : new PelmeviaError { ErrorCode = nResult, ErrorCodeSpecified = true,
                ErrorDesc = (nResult == ServerData.DeviceNameInvalid) ? "A device name has 1 to 30 letters, digits, '-' or '_'." : "The device name is used by another device." };
            return nResult;
        }

        public Company[] GetUserDatabases(string userName, string password, bool useWindowsAuthentication, out PelmeviaError error)
        {
            List<Company> listCompanies = new List<Company>();
            foreach (ServerData.CompanyData company in m_data.Companies)
            {
                if (m_data.CheckUser(company, userName, password))
                {
                    listCompanies.Add(company.Info);
                }
            }
            error = (listCompanies.Count == 0) ? new PelmeviaError { ErrorDesc = "Invalid user name or password." } : null;
            return listCompanies.ToArray();
        }

        public bool TestTokenConnection(string token)
        {
            Session session = FindSession(token);
            return session != null && session.Company != null;
        }

        /// <summary>
        /// Connects the token to the company's database; an unknown token (for instance after a
        /// restart of the server) is taken on.
        /// </summary>
        public int LoginToDatabase(string token, string userName, string password, string deviceName, string deviceUUID, string deviceType,
            string deviceModel, string companyName, out PelmeviaError error)
        {
            Session session = new Session { UserName = userName, Password = password, CompanyName = companyName, DeviceName = deviceName };
            string sError = Login(session);
            error = (sError != null) ? new PelmeviaError { ErrorDesc = sError } : null;
            lock (m_sessions)
            {
                m_sessions[token ?? ""] = session;
            }
            return (session.Company != null) ? session.Company.Id : 0;
        }

        public WtDualObject[] GetMobileFilterNames(string token, out PelmeviaError error)
        {
            Session session = FindSession(token);
            error = null;
            if (session == null || session.Company == null)
            {
                error = new PelmeviaError { ErrorDesc = "The connection token is not connected to a database." };
                return new WtDualObject[0];
            }

            List<WtDualObject> listFilters = new List<WtDualObject>();
            foreach (ServerData.FilterData filter in session.Company.Filters)
            {
                listFilters.Add(new WtDualObject { Id = filter.Id, IdSpecified = true, Name = filter.Name });
            }
            return listFilters.ToArray();
        }

        public DateTime GetServiceTime()
        {
            return DateTime.Now;
        }

        public string GetLatestMobileVersion(string token)
        {
            return m_data.GetLatestVersion();
        }

        public AssetPicture GetPicture(string token, int assetId, string formType, string fileName, out PelmeviaError error)
        {
            Session session = FindSession(token);
            byte[] abPicture = (session != null && session.Company != null) ? m_data.GetPicture(session.Company, assetId, formType, fileName) : null;
            if (abPicture == null)
            {
                error = new PelmeviaError { ErrorDesc = String.Format("No picture '{0}' for asset {1}.", fileName, assetId) };
                return null;
            }
            error = null;
            return new AssetPicture { FileName = fileName, AttachmentType = formType, Picture64 = Convert.ToBase64String(abPicture) };
        }
        #endregion

        #region IPSync
        /// <summary>
        /// A new token for this login and device, connected when the login is accepted.
        /// </summary>
        public string GetConnectionToken(string userName, string password, string companyName, string deviceName, string deviceUUID, string deviceModel)
        {
            Session session = new Session { UserName = userName, Password = password, CompanyName = companyName, DeviceName = deviceName };
            Login(session);
            string sToken = Guid.NewGuid().ToString("N");
            lock (m_sessions)
            {
                m_sessions.Add(sToken, session);
            }
            return sToken;
        }

        /// <summary>
        /// Runs the command and prepares the file the device downloads next (ServiceFileName, size
        /// and MD5), or the file an upload goes into. Without Command, a download gets InCommandBytes
        /// bytes of test data and an upload is kept in the uploads folder.
        /// </summary>
        public IPSyncOperation StartOperation(string token, IPSyncOperation operation)
        {
            operation.OperationId = Guid.NewGuid().ToString("N");
            Transfer transfer = new Transfer { Session = FindSession(token), Operation = operation, FileName = m_data.GetWorkFile(operation.OperationId) };
            transfer.Upload = operation.DataTransferDirectionSpecified && (operation.DataTransferDirection & Direction.Upload) != 0;
            int nCommand = operation.CommandSpecified ? operation.Command : 0;

            string sError = null;
            if (transfer.Session == null)
            {
                sError = "The connection token is not valid.";
            }
            else if (nCommand != 0 && transfer.Session.Company == null)
            {
                sError = Login(transfer.Session);
            }

            if (sError == null)
            {
                if (transfer.Upload && (nCommand == CommandPushTran || nCommand == 0))
                {
                    File.WriteAllBytes(transfer.FileName, new byte[0]);
                }
                else if (nCommand == CommandGetSdfData)
                {
                    m_data.BuildDeviceDatabase(transfer.Session.Company, operation.InCommandBytes, transfer.FileName);
                }
                else if (nCommand == CommandGetCabFile)
                {
                    sError = m_data.CopyLatestCab(transfer.FileName) ? null : "No newer program version is available.";
                }
                else if (nCommand == 0 && !transfer.Upload)
                {
                    File.WriteAllBytes(transfer.FileName, new byte[long.Parse(operation.InCommandBytes)]);
                }
                else if (nCommand != CommandConnect)
                {
                    sError = String.Format("Command {0} is not supported.", nCommand);
                }
            }

            if (sError != null)
            {
                AddError(operation, 1, sError);
                return operation;
            }

            if (!transfer.Upload && File.Exists(transfer.FileName))
            {
                operation.ServiceFileName = Path.GetFileName(transfer.FileName);
                operation.ServiceFileSize = new FileInfo(transfer.FileName).Length;
                operation.ServiceFileSizeSpecified = true;
                operation.ServiceFileMD5 = GetMD5(transfer.FileName);
            }
            lock (m_transfers)
            {
                m_transfers.Add(operation.OperationId, transfer);
            }
            return operation;
        }

        public byte[] DownloadChunk(string token, string operationId, long offset, int length)
        {
            using (FileStream fs = File.OpenRead(FindTransfer(token, operationId).FileName))
            {
                fs.Seek(offset, SeekOrigin.Begin);
                byte[] abChunk = new byte[Math.Max(0, Math.Min(length, fs.Length - offset))];
                for (int nRead = 0; nRead < abChunk.Length; )
                {
                    nRead += fs.Read(abChunk, nRead, abChunk.Length - nRead);
                }
                return abChunk;
            }
        }

        public void UploadChunk(string token, string operationId, long offset, byte[] data)
        {
            using (FileStream fs = new FileStream(FindTransfer(token, operationId).FileName, FileMode.Open))
            {
                fs.Seek(offset, SeekOrigin.Begin);
                fs.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Ends the operation: an upload is checked (size, MD5) and kept, and a PUSH_TRAN upload is
        /// applied to the company's data and answered with the device-licence refusal.
        /// </summary>
        public IPSyncOperation CompleteOperation(string token, string operationId)
        {
            Transfer transfer = FindTransfer(token, operationId);
            lock (m_transfers)
            {
                m_transfers.Remove(operationId);
            }

            IPSyncOperation operation = transfer.Operation;
            try
            {
                if (transfer.Upload)
                {
                    if (new FileInfo(transfer.FileName).Length != operation.DeviceFileSize || GetMD5(transfer.FileName) != operation.ServiceFileMD5)
                    {
                        AddError(operation, 1, "The uploaded file is damaged: its size or MD5 differ from the device's.");
                    }
                    else if (operation.CommandSpecified && operation.Command == CommandPushTran)
                    {
                        try
                        {
                            m_data.ApplyUpload(transfer.Session.Company, m_data.KeepUpload(transfer.Session.Company, transfer.FileName, operation.DeviceFileName));
                        }
                        catch (Exception e)
                        {
                            AddError(operation, 1, "The upload could not be applied: " + e.Message);
                        }
                        AddError(operation, DeviceLicenceRefused, String.Format("The licence server refused device '{0}': no device licence is available for it.",
                            transfer.Session.DeviceName));
                    }
                    else
                    {
                        m_data.KeepUpload(null, transfer.FileName, operation.DeviceFileName);
                    }
                }
            }
            finally
            {
                File.Delete(transfer.FileName);
            }
            return operation;
        }
        #endregion

        /// <summary>
        /// Checks the session's user and password against its company; null when accepted.
        /// </summary>
        private string Login(Session session)
        {
            ServerData.CompanyData company = m_data.Companies.Find(c => c.Info.CompanyName == session.CompanyName);
            if (company == null)
            {
                return String.Format("There is no database '{0}'.", session.CompanyName);
            }
            if (!m_data.CheckUser(company, session.UserName, session.Password))
            {
                return "Invalid user name or password.";
            }
            session.Company = company;
            return null;
        }

        private Session FindSession(string sToken)
        {
            lock (m_sessions)
            {
                Session session;
                m_sessions.TryGetValue(sToken ?? "", out session);
                return session;
            }
        }

        private Transfer FindTransfer(string sToken, string sOperationId)
        {
            lock (m_transfers)
            {
                Transfer transfer;
                if (!m_transfers.TryGetValue(sOperationId ?? "", out transfer) || transfer.Session != FindSession(sToken))
                {
                    throw new InvalidOperationException("Unknown operation " + sOperationId + ".");
                }
                return transfer;
            }
        }

        private static void AddError(IPSyncOperation operation, int nCode, string sDesc)
        {
            List<IPSyncError> listErrors = new List<IPSyncError>(operation.ErrorList ?? new IPSyncError[0]);
            listErrors.Add(new IPSyncError { ErrorCode = nCode, ErrorCodeSpecified = true, ErrorDesc = sDesc });
            operation.ErrorList = listErrors.ToArray();
        }

        private static string GetMD5(string sFileName)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream fs = File.OpenRead(sFileName))
            {
                return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", "");
            }
        }
    }
}
