/*
 * Checks a customer or employee code through the model's asynchronous validation call and reports
 * the matched id and name, or null, to subscribers together with the code type that was checked.
 * validate queues the type, attaches the completion handler only when it is the sole pending
 * request, starts the call and shows a progress popup. Each completion takes the oldest queued
 * type, so replies are matched to requests in the order they were sent. The dialog service is
 * initialised in the constructor, before any call can show or hide its popup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Microsoft.Practices.Composite.Logging;

using MainApp.Common.Controls;
using MainApp.ModuleDataAccess;
using MainApp.ModuleDataAccess.Globals;
using System.Windows.Controls;
using System.Windows;


namespace MainApp.ModuleHelper
{   
    public class CustOrEmpValidation : INotifyPropertyChanged
    {
        IAssetTrackingReferenceModel m_Model;
        IApplicationManager m_AppManager;
        IDialogService m_dlgService;
        ILoggerFacade m_logger;

        /// <summary>
        /// wtDualObject is null when the service returned a fault or did not return exactly one
        /// match.
        /// </summary>
        public delegate void ValidateCustOrEmpCompleted(WtDualObject wtDualObject, string validateTextType);
        ValidateCustOrEmpCompleted m_ValidateCompleted;
        public event ValidateCustOrEmpCompleted ValidateCustOrEmpCompletedHandler
        {
            add { m_ValidateCompleted += value; }
            remove { m_ValidateCompleted -= value; }
        }

        /// <summary>
        /// Holds the type from the most recent completion and is reused if a completion arrives
        /// with nothing queued.
        /// </summary>
        private string m_TextType = string.Empty;
        private Queue<string> m_PendingTypes = new Queue<string>();

        public enum TextType { Customer, Employee };

        public CustOrEmpValidation(IAssetTrackingReferenceModel model, IApplicationManager appManager, IDialogService dlgService, ILoggerFacade logger)
        {
            m_Model = model;
            m_AppManager = appManager;
            m_dlgService = dlgService;
            m_logger = logger;
            m_dlgService.InitService(appManager, model, logger);
        }

        public void validate(string validateText, string validateTextType)
        {
            // Queued so each completion can report which kind of code was checked.
            m_PendingTypes.Enqueue(validateTextType);
            // Attaching only when the count becomes 1 keeps a single subscription: after two calls
            // before any reply, the first attaches and the second does not.
            if (m_PendingTypes.Count == 1)
                m_Model.ValidateCustOrEmpCompleted += new EventHandler<MainApp.ModuleDataAccess.AssetTrackingServiceReference.ValidateCustOrEmpCompletedEventArgs>(m_Model_ValidateCustOrEmpCompleted);
            m_Model.ValidateCustOrEmpAsync(validateText, validateTextType);
            m_dlgService.ShowProgressIndicatorPopup();

        }

        void m_Model_ValidateCustOrEmpCompleted(object sender, MainApp.ModuleDataAccess.AssetTrackingServiceReference.ValidateCustOrEmpCompletedEventArgs e)
        {
            // With types "Customer" then "Employee" queued, the first reply reports "Customer" and
            // the second "Employee".
            m_TextType = m_PendingTypes.Count > 0 ? m_PendingTypes.Dequeue() : m_TextType;
            try
            {
                // Only exactly one result counts as a match; zero or several entries report null
                // just like a fault.
                if (e.PelmeviaFault == null && e.Result.Count == 1)
                {
                    WtDualObject wtDualObject = new WtDualObject();
                    // Runs once because the count is 1, copying the key into Id and the value into
                    // Name.
                    foreach (KeyValuePair<int, string> kvp in e.Result)
                    {
                        wtDualObject.Id = kvp.Key;
                        wtDualObject.Name = kvp.Value;
                    }

                    m_ValidateCompleted(wtDualObject, m_TextType);

                }
                else
                {
                    m_ValidateCompleted(null, m_TextType);
                }

            }
            catch
            {
            }
            finally
            {
                // Detaching (once no reply is pending) and hiding the indicator always happen, so a
                // throwing listener neither leaves the popup up nor leaves the handler subscribed.
                if (m_PendingTypes.Count == 0)
                    m_Model.ValidateCustOrEmpCompleted -= new EventHandler<MainApp.ModuleDataAccess.AssetTrackingServiceReference.ValidateCustOrEmpCompletedEventArgs>(m_Model_ValidateCustOrEmpCompleted);
                m_dlgService.HideProgressIndicatorPopup();
            }
        }

        #region INotifyPropertyChanged Load

        protected void FirePropertyChanged(string propertyName)
        {
            // Raises the event only when at least one listener is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Load

    }
}
