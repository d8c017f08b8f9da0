/*
 * Runs a named job on the server and shows its progress in a centred popup over an overlay until
 * the job ends. ServerAsyncJob sends the job name and parameters through AsyncJobServiceProxy and
 * keeps the returned token. It then polls on a DispatcherTimer for progress messages, which set
 * the bar's maximum, value, status and log. A finish or error message stops polling, asks the
 * server to drop the job and logs the elapsed time. The popup closes by its close button or a
 * timer, and only then is the success callback or failure path raised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Carpa.Collections;

namespace Galbenia.Windows.Common {
    /// <summary>
    /// Each call packs its arguments into a HashObject keyed by the server-side parameter names and
    /// passes both callbacks straight to the base Invoke.
    /// </summary>
    sealed class AsyncJobServiceProxy : WebServiceProxy {
        public AsyncJobServiceProxy() : base("Galbenia.Web.Framework/Galbenia.Web.Framework.UI.AsyncJobService.ajax") {
        }

        public void ExecuteJob(string jobName, IHashObject jobParams, WebServiceSucceedEventHandler<int> onSuccess, WebServiceFailedEventHandler onFailure) {
            base.Invoke<int>("ExecuteJob", new HashObject(new string[] { "jobName", "jobParams" }, jobName, jobParams), onSuccess, onFailure);
        }

        public void GetJobProgressMessages(int jobToken, WebServiceSucceedEventHandler<IList> onSuccess, WebServiceFailedEventHandler onFailure) {
            base.Invoke<IList>("GetJobProgressMessages", new HashObject(new string[] { "jobToken" }, jobToken), onSuccess, onFailure);
        }

        public void RemoveJob(int jobToken, WebServiceSucceedEventHandler onSuccess, WebServiceFailedEventHandler onFailure) {
            base.Invoke("RemoveJob", new HashObject(new string[] { "jobToken" }, jobToken), onSuccess, onFailure);
        }
    }

    /// <summary>
    /// 服务器异步作业。
    /// </summary>
    public class ServerAsyncJob {

        /// <summary>
        /// 构造函数。
        /// </summary>
        public ServerAsyncJob(string jobName, IHashObject jobParams) {
            // An empty name is rejected as well as null, both as ArgumentNullException; jobParams
            // may be null.
            if (string.IsNullOrEmpty(jobName)) throw new ArgumentNullException("jobName");
            this.jobName = jobName;
            this.jobParams = jobParams;
        }

        /// <summary>
        /// 执行。
        /// </summary>
        public void Execute() {
            Execute(null);
        }

        /// <summary>
        /// 执行。
        /// </summary>
        public void Execute(WebServiceSucceedEventHandler<object> onSuccess) {
            // Kept until DoEnd, which hands it the final result; a null callback means a
            // successful result is simply dropped.
            this.onSuccess = onSuccess;
            service.ExecuteJob(jobName, jobParams, delegate(int jobToken) {
                this.jobToken = jobToken;
                Start();
            }, delegate(Exception ex) {
                // If the job cannot even be started no popup exists yet, so the error goes to
                // FailedCallback or the shared handler without the ShowCloseButton check
                // RaiseFailed makes.
                if (FailedCallback != null) {
                    FailedCallback(ex);
                }
                else {
                    WebServiceProxy.HandleError(ex);
                }
            });
        }

        private void RaiseSuccess(object result) {
            if (onSuccess != null) {
                onSuccess(result);
            }
        }

        private void RaiseFailed(Exception ex) {
            if (FailedCallback != null) {
                FailedCallback(ex);
            }
            else if (!ShowCloseButton) {
                WebServiceProxy.HandleError(ex);
            }
        }

        /// <summary>
        /// 失败回调。
        /// </summary>
        public WebServiceFailedEventHandler FailedCallback { get; set; }

        private void Start() {
            // DoEnd sets popup to null, so each run after a closed one builds a fresh popup and
            // bar.
            if (popup == null) {
                popup = new Popup();
                progressBar = new JobProgressBar();
                progressBar.CloseButton.Click += DoEnd;
                popup.Child = progressBar;
            }
            // Zero until a kind-0 message supplies the real step count.
            progressBar.ProgressBar.Maximum = 0;
            progressBar.Start("正在执行");
            startTime = DateTime.Now;
            AddLog("开始执行", true);
            // Measuring with unlimited space gives the bar's natural size, which is centred on the
            // host; for example, host width 800 and bar width 300 give an offset of 250, and
            // Math.Max keeps the offset at 0 when the bar is larger than the host.
            progressBar.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            double width = progressBar.DesiredSize.Width;
            double height = progressBar.DesiredSize.Height;
            Size size = UIUtils.ApplicationHostSize;
            double x = (size.Width - width) / 2.0;
            double y = (size.Height - height) / 2.0;
            popup.HorizontalOffset = Math.Max(x, 0);
            popup.VerticalOffset = Math.Max(y, 0);
            UIUtils.ShowOverlay();
            popup.IsOpen = true;
            // Stop discards the timer, so each run creates a new one that picks up the current
            // PollInterval, defaulting to 200 ms when it is zero or negative.
            if (getProgressTimer == null) {
                getProgressTimer = new DispatcherTimer();
                getProgressTimer.Interval = TimeSpan.FromMilliseconds(PollInterval > 0 ? PollInterval : 200);
                getProgressTimer.Tick += DoGetProgress;
            }
            // Clears the outcome of any earlier run before polling starts.
            result = null;
            isError = false;
            getProgressTimer.Start();
        }

        /// <summary>
        /// 轮询间隔。
        /// </summary>
        public int PollInterval { get; set; }

        /// <summary>
        /// 完成延迟。
        /// </summary>
        public int CloseDelay { get; set; }

        /// <summary>
        /// A failed poll only adds a log line and the timer keeps running, so polling goes on until
        /// a finish, error or discard message arrives.
        /// </summary>
        private void DoGetProgress(object sender, EventArgs e) {
            service.GetJobProgressMessages(jobToken, delegate(IList messages) {
                ProcessMessages(messages);
            }, delegate(Exception ex) {
                // 记录一下，继续轮询
                AddPollError(ex);
            });
        }

        private void ProcessMessages(IList messages) {
            // A null list means the server no longer holds this token, which is reported as an
            // error stop naming the job.
            if (messages == null) {
                Stop("作业已被丢弃：" + jobName, true);
            }
            else {
                foreach (IHashObject message in messages) {
                    ProcessMessage(message);
                }
            }
        }

        private void ProcessMessage(IHashObject message) {
            // Kinds are 0 maximum, 1 current value, 2 status text, 3 log line, 4 finished with a
            // result, 5 failed with a message; a missing kind reads as -1 and unknown kinds are
            // ignored.
            int messageKind = message.GetValue("MessageKind", -1);
            object value = message.GetValue("Value");
            switch (messageKind) {
                case 0:
                    progressBar.ProgressBar.Maximum = Convert.ToDouble(value);
                    break;

                case 1:
                    progressBar.ProgressBar.Value = Convert.ToDouble(value);
                    break;

                case 2:
                    progressBar.UpdateStatus((string)value);
                    break;

                case 3:
                    AddLog((string)value);
                    break;

                case 4:
                    // A finish that arrives one step short of full snaps the bar to full, e.g.
                    // value 9 of maximum 10 becomes 10; other values are left as they are.
                    if (progressBar.ProgressBar.Value == progressBar.ProgressBar.Maximum - 1) {
                        progressBar.ProgressBar.Value = progressBar.ProgressBar.Maximum;
                    }
                    Stop(value, false);
                    break;

                case 5:
                    Stop(value, true);
                    break;
            }
        }

        private void AddPollError(Exception ex) {
            AddLog("轮询出错：" + ex.Message);
        }

        /// <summary>
        /// 加日志。
        /// </summary>
        public void AddLog(string message, bool addDateTime) {
            // The time comes from DateUtils.TimeToStr, joined to the message by a single space.
            if (addDateTime) {
                message = string.Format("{0} {1}", DateUtils.TimeToStr(DateTime.Now), message);
            }
            AddLog(message);
        }

        /// <summary>
        /// Writes into the progress bar, so it can only be used after Start has created it.
        /// </summary>
        private void AddLog(string message) {
            progressBar.AddLog(message);
        }

        /// <summary>
        /// Stores the outcome for DoEnd, stops and discards the poll timer, then releases the
        /// server job, ignoring whether that release succeeds.
        /// </summary>
        private void Stop(object result, bool isError) {
            this.result = result;
            this.isError = isError;
            if (getProgressTimer != null) {
                getProgressTimer.Stop();
                getProgressTimer.Tick -= DoGetProgress;
                getProgressTimer = null;
            }
            // A token of zero or less is never sent for removal.
            if (jobToken > 0) {
                service.RemoveJob(jobToken, delegate {
                }, delegate(Exception ex) {
                });
            }
            progressBar.Stop();
            progressBar.StatusLabel.Foreground = ColorUtils.CreateSolidColorBrush(isError ? "red" : "green");
            string statusText;
            if (result == null) {
                statusText = string.Empty;
            }
            else {
                statusText = result.ToString();
            }
            progressBar.StatusLabel.Text = statusText;
            // The comma is added only when there is result text, so the log reads like "一共费时
            // 0:00:05.3，text" or ends right after the time.
            if (!string.IsNullOrEmpty(statusText)) {
                statusText = "，" + statusText;
            }
            TimeSpan elapsed = DateTime.Now - startTime;
            AddLog(string.Format("一共费时 {0}{1}", FormatTimeSpan(elapsed), statusText), true);
            // The blank line separates this run from any later run in the same log.
            AddLog(string.Empty);
            // With the close button the user dismisses the popup; otherwise a timer does it after
            // CloseDelay, defaulting to 1000 ms.
            if (ShowCloseButton) {
                progressBar.CloseButton.Visibility = Visibility.Visible;
                progressBar.CloseButton.Focus();
            }
            else {
                if (closeTimer == null) {
                    closeTimer = new DispatcherTimer();
                    closeTimer.Interval = TimeSpan.FromMilliseconds(CloseDelay > 0 ? CloseDelay : 1000);
                    closeTimer.Tick += DoEnd;
                }
                closeTimer.Start();
            }
        }

        private static string FormatTimeSpan(TimeSpan elapsed) {
            // Formats as hours:mm:ss.t, with tenths taken from the milliseconds rounded to one
            // decimal; for example, 5 s 347 ms gives 0.347, which rounds to 0.3 and becomes
            // "0:00:05.3".
            return string.Format("{0}:{1}:{2}.{3}", elapsed.Hours, elapsed.Minutes.ToString("d2"), elapsed.Seconds.ToString("d2"), (int)(NumberUtils.Round(elapsed.Milliseconds / 1000M, 1) * 10));
        }

        /// <summary>
        /// 显示关闭按钮。
        /// </summary>
        public bool ShowCloseButton {
            get { return showCloseButton; }
            set { showCloseButton = value; }
        }

        /// <summary>
        /// Reached from the close button click or the close timer tick; it tears down the timer,
        /// popup and overlay before reporting the outcome.
        /// </summary>
        private void DoEnd(object sender, EventArgs e) {
            if (closeTimer != null) {
                closeTimer.Stop();
                closeTimer.Tick -= DoEnd;
                closeTimer = null;
            }
            if (popup != null) {
                progressBar.Hide();
                progressBar.CloseButton.Click -= DoEnd;
                popup.IsOpen = false;
                UIUtils.HideOverlay();
                popup = null;
            }
            // On the error path the stored result text is wrapped in an AbortException for
            // RaiseFailed.
            if (isError) {
                RaiseFailed(new AbortException((string)result));
            }
            else {
                RaiseSuccess(result);
            }
        }

        readonly AsyncJobServiceProxy service = new AsyncJobServiceProxy();
        Popup popup;
        JobProgressBar progressBar;

        string jobName;
        IHashObject jobParams;
        /// <summary>
        /// Set by Execute's success callback and used by every poll and by the final RemoveJob.
        /// </summary>
        int jobToken;
        /// <summary>
        /// The close button is shown by default, so auto-close must be turned on explicitly.
        /// </summary>
        bool showCloseButton = true;
        DispatcherTimer getProgressTimer;
        DispatcherTimer closeTimer;
        WebServiceSucceedEventHandler<object> onSuccess;
        object result;
        bool isError;
        DateTime startTime;
    }
}
