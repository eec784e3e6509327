/*
 * Sends a value for a code to the model's asynchronous add call, tagged with FormId, and passes
 * the completion arguments to subscribers when the service reports no fault. Each AddRecentValue
 * call attaches the completion handler before starting the request, and the handler detaches
 * itself in its finally block. FormId is read when the request starts, so it must be set
 * beforehand.
 */
using System;

using Microsoft.Practices.Composite.Logging;

using MainApp.Common.Controls;
using MainApp.ModuleDataAccess;
using MainApp.ModuleDataAccess.Globals;
using System.Windows.Controls;
using System.Windows;


namespace ModuleHelper
{
    public class AddMRValue
    {
        IAssetTrackingReferenceModel m_Model;
        IApplicationManager m_AppManager;
        IDialogService m_dlgService;
        ILoggerFacade m_logger;
        AddMRVCompleted m_AddMRVCompleted;

        public event AddMRVCompleted AddMRVCompletedHandler
        {
            add { m_AddMRVCompleted += value; }
            remove { m_AddMRVCompleted -= value; }
        }

        public int FormId { get; set; }
        /// <summary>
        /// Listeners receive the raw completion arguments and read any result from them.
        /// </summary>
        public delegate void AddMRVCompleted(MainApp.ModuleDataAccess.AssetTrackingServiceReference.AddMRValueByDualValueCompletedEventArgs e);

        public AddMRValue(IAssetTrackingReferenceModel model, IApplicationManager appManager, IDialogService dlgService, ILoggerFacade logger)
        {
            m_Model = model;
            m_AppManager = appManager;
            m_dlgService = dlgService;
            m_logger = logger;
            m_dlgService.InitService(appManager, model, logger);
        }

        public void AddRecentValue(string sCode, int nId, string sValue)
        {
            m_Model.AddMRValueByDualValueCompleted += new EventHandler<MainApp.ModuleDataAccess.AssetTrackingServiceReference.AddMRValueByDualValueCompletedEventArgs>(m_Model_AddMRValueByDualValueCompleted);
            m_Model.AddMRValueByDualValueAsync(sCode, nId, sValue, this.FormId);
        }

        void m_Model_AddMRValueByDualValueCompleted(object sender, MainApp.ModuleDataAccess.AssetTrackingServiceReference.AddMRValueByDualValueCompletedEventArgs e)
        {
            try
            {
                // On a fault nothing is forwarded, so subscribers get no notice of the failed
                // request.
                if (e.PelmeviaFault == null)
                {
                    if (m_AddMRVCompleted != null)
                        m_AddMRVCompleted(e);
                }
            }
            catch (Exception) { }
            finally
            {
                // Running in finally means the handler is removed even if a listener throws.
                m_Model.AddMRValueByDualValueCompleted -= new EventHandler<MainApp.ModuleDataAccess.AssetTrackingServiceReference.AddMRValueByDualValueCompletedEventArgs>(m_Model_AddMRValueByDualValueCompleted);
            }
        }
    }
}
