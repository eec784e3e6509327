/*
 * Shows a popup child window with no close button, holding a progress bar tinted with the caller's
 * ARGB color. In indeterminate mode, a one-second DispatcherTimer steps the bar by 10 on each tick
 * until StopAnimations halts and drops the timer. Otherwise, callers push percentages through
 * SetPercentProgress(int). Both update paths queue their change onto the bar's dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Pelmevia.PopupWaitIndicator
{
    public partial class PopupWaitIndicatorContent : ChildWindow, IPopupWaitIndicatorContent
    {
        public PopupWaitIndicatorContent(bool bIsIndeterminate, byte a, byte r, byte g, byte b)
        {
            InitializeComponent();
            HasCloseButton = false;
            // The bar's built-in indeterminate animation stays off; the indeterminate look comes
            // from the timer stepping the value instead.
            progrssBar.IsIndeterminate = false;
            progrssBar.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(a, r, g, b));

            if (bIsIndeterminate && m_dispatcherTimer == null)
            {
                m_dispatcherTimer = new DispatcherTimer();
                m_dispatcherTimer.Interval = TimeSpan.FromMilliseconds(1000);
                m_dispatcherTimer.Tick += new EventHandler(m_dispatcherTimer_Tick);
                m_nCounter = 0;
                m_dispatcherTimer.Start();
            }
        }

        void m_dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Pausing around the step keeps ticks from piling up while the update is queued.
            m_dispatcherTimer.Stop();

            SetPercentProgress();

            m_dispatcherTimer.Start();
        }

        public void StopAnimations()
        {
            if (m_dispatcherTimer != null)
            {
                m_dispatcherTimer.Stop();
                m_nCounter = 0;
                // Only the constructor creates the timer, so after this the animation cannot
                // restart, and repeated calls do nothing.
                m_dispatcherTimer = null;
            }
        }

        public void SetPercentProgress()
        {

            progrssBar.Dispatcher.BeginInvoke(() =>
            {
                // Example: 90 becomes 100, then the next tick resets 100 to 0, so the bar cycles
                // 10, 20, …, 100, 0.
                if (m_nCounter < 100)
                {
                    m_nCounter = m_nCounter + 10;
                }
                else
                {
                    m_nCounter = 0;
                }
                progrssBar.Value = m_nCounter;
                System.Threading.Thread.Sleep(1);
            });
        }

        /// <summary>
        /// N% 진행 상태를 표시하기 위한 함수
        /// 데이터 처리에서 몇 % 완료되었는지 화면에 표시하기 위해 사용함
        /// </summary>
        /// <param name="nProgressStat">0~100 범위의 int 값</param>
        public void SetPercentProgress(int nProgressStat)
        {

            progrssBar.Dispatcher.BeginInvoke(() =>
            {
                // The value is not range-checked here before it is applied.
                progrssBar.Value = nProgressStat;
            });
        }

        #region Local Variables

        private DispatcherTimer m_dispatcherTimer;

        private int m_nCounter;

        #endregion
    }
}
