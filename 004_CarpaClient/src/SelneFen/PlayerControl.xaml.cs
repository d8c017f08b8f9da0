/*
 * Runs a media player control with play/pause, a timeline slider that both follows and seeks the
 * MediaElement, buffering and download progress display, mute, and a full-screen mode that resizes
 * playerborder, mediaElement and popUp. A per-frame Rendering handler writes the playback position
 * into the slider while duringTickEvent is set, so the slider's ValueChanged handler does not seek
 * back. A BackgroundWorker reports progress in a loop, and each report runs back on the UI thread.
 * There it counts stoptime up to hide the full-screen toolbar after the mouse stops moving, and it
 * shows or hides the popup as targetForm's IsActive changes. targetForm must be assigned before
 * the worker starts or a full-screen change arrives, because both handlers read it without a null
 * check.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Interop;
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;


namespace SelneFen
{
    public partial class PlayerControl : UserControl
    {

        /// <summary>
        /// Counts progress reports since the last mouse move over playerborder. The mouse handler
        /// resets it to 1, and once it passes 2000 in full screen the toolbar is hidden.
        /// </summary>
        private int stoptime = 1;
        /// <summary>
        /// Backing field for targetForm. It is read on every progress report and on every
        /// full-screen change.
        /// </summary>
        private Form _targetForm;
        /// <summary>
        /// Its only job is to emit progress reports. UserControl_Loaded starts it.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();
        public PlayerControl()
        {
            this.InitializeComponent();
            // Fires once per rendered frame for the life of the control, keeping the slider and
            // the current-time text in step with playback.
            CompositionTarget.Rendering += CompositionTarget_Rendering;
            // The full-screen event is host-wide, so the handler ignores it unless targetForm is
            // active.
            Application.Current.Host.Content.FullScreenChanged += Content_FullScreenChanged;

            backgroundWorker.DoWork += backgroundWorker_DoWork;
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.ProgressChanged += backgroundWorker_ProgressChanged;

        }

        //动画计数，当时间
        void backgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Increments once per report, whatever the percentage passed.
            stoptime++;
            if (IsFullScreen
                && IsShown 
                && stoptime > 2000)
            {
                HideToolsArea(); 
            }
           
            // Equal states return early so the layout is not re-applied on every report. An active
            // form with a hidden view restores the windowed layout, and an inactive form with a
            // shown view moves the popup 2000 pixels right and down.
            if (targetForm.IsActive == IsShown)
                return;
            else if (targetForm.IsActive)
            {
                ReturnWindowsMode();
                IsShown = true;
            }
            else
            {
                popUp.HorizontalOffset = 2000;
                popUp.VerticalOffset = 2000;;
                IsShown = false;
            }
        }

        void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Loops for as long as the worker runs: each pass posts one report and then sleeps 1
            // ms.
            while (true)
            {
                backgroundWorker.ReportProgress(1);
                System.Threading.Thread.Sleep(1);
            }
        }

        public Form targetForm
        {
            get
            {
                return _targetForm;
            }
            set
            {
                _targetForm = value;
            }
        }
       

        //视频界面是否显示（播放其）
        private bool IsShown = true;
      

        //是否全屏
        private bool IsFullScreen = false;


        /// <summary>
        /// Passes straight through to the media element's Source.
        /// </summary>
        public Uri SourceUrl
        {
            get
            {
                return this.mediaElement.Source;
            }
            set
            {
                this.mediaElement.Source = value;
            }
        }

        private void MediaElement_MediaOpened(object sender, RoutedEventArgs e)
        {
            // The total-time text set here is also compared each frame with the current-time text
            // to detect the end of playback.
            TimeSpan ts = mediaElement.NaturalDuration.TimeSpan;
            totalTimeTextBlock.Text = TimeSpanToString(ts);
        }

        /// <summary>
        /// True only while CompositionTarget_Rendering is writing the slider. It stops those writes
        /// from turning into seeks.
        /// </summary>
        private bool duringTickEvent = false;
        /// <summary>
        /// Records whether a timeline drag interrupted playback, so DragCompleted knows whether to
        /// resume.
        /// </summary>
        private bool playVideoWhenSliderDragIsOver = false;
        /// <summary>
        /// The windowed size to restore on leaving full screen. It is taken from the popup in
        /// Loaded and from playerborder on each full-screen entry.
        /// </summary>
        private Size backSize = new Size(0, 0);
        /// <summary>
        /// The popup offset used in windowed mode, always (0,0) here.
        /// </summary>
        private Point defaultPoint = new Point(0, 0);

        private void BigPlayButton_Click(object sender, RoutedEventArgs e)
        {
            // Checking the button first makes PlayPauseButton_Click take its play branch.
            playPauseButton.IsChecked = true;
            PlayPauseButton_Click(sender, e);
        }

        private void PlayPauseButton_Click(object sender, RoutedEventArgs e)
        {
            bigPlayButton.Visibility = Visibility.Collapsed;
            // When the toggle button raises Click, IsChecked has already flipped. Checked means
            // play, and null counts as unchecked, so it pauses.
            if (playPauseButton.IsChecked.GetValueOrDefault())
            {
                this.mediaElement.Play();
                ToolTipService.SetToolTip(this.playPauseButton, "暂停");
                playPauseButton.IsChecked = true;
                bigPlayButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.mediaElement.Pause();
                ToolTipService.SetToolTip(this.playPauseButton, "播放");//视频播放标识
                playPauseButton.IsChecked = false;
                bigPlayButton.Visibility = Visibility.Visible;
            }
        }

        private void Seek(double percentComplete)
        {
            // Guards against a seek triggered by the slider value that the Rendering handler is
            // writing.
            if (duringTickEvent)
                throw new System.Exception("Can't call Seek() now, you'll get an infinite loop");

            TimeSpan ts = mediaElement.NaturalDuration.TimeSpan;
            // percentComplete is a 0–1 fraction, matching how the Rendering handler fills the
            // slider. The result is truncated to whole seconds, e.g. 125 s × 0.5 = 62.5, so
            // playback goes to 62 s.
            int seekSeconds = (int)(ts.TotalSeconds * percentComplete);
            mediaElement.Position = new TimeSpan(0, 0, seekSeconds);
        }

        private Slider GetSliderParent(object sender)
        {
            // Starts from the parent of sender, not sender itself, and climbs until it reaches a
            // Slider ancestor.
            FrameworkElement ctrl = (FrameworkElement)sender;
            do
            {
                ctrl = (FrameworkElement)VisualTreeHelper.GetParent(ctrl);
            }
            while (!(ctrl is Slider));
            return (Slider)ctrl;
        }

        private void LeftTrack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Mark event as handled
            e.Handled = true;

            // Both tracks are found by name in the namescope of sender, so the handler relies on
            // the slider template naming them LeftTrack and RightTrack.
            FrameworkElement track_ctrl = (sender as FrameworkElement).FindName("LeftTrack") as FrameworkElement;
            FrameworkElement track_rectangle = (sender as FrameworkElement).FindName("RightTrack") as FrameworkElement;

            // Get mouse left button down point related to Rectangle element
            double x1 = e.GetPosition(track_ctrl).X;

            // Make hit test to the Rectangle element
            double x2 = track_rectangle.TransformToVisual(track_ctrl).Transform(new Point(track_rectangle.ActualWidth, track_rectangle.ActualHeight)).X;

            // Calculate value and assign to parent Slider control
            double val = (x1 / x2);
            // val divides the click x by the far-right x of RightTrack in LeftTrack's coordinates:
            // a click at 150 on a 300-wide track gives 0.5, which becomes Value directly.
            Slider parent = GetSliderParent(sender);
            parent.Value = val;
        }
        private void HorizontalThumb_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            // The thumb handlers can serve any slider using the template, but only a timeline drag
            // pauses playback.
            if (GetSliderParent(sender) != this.timelineSlider)
                return;

            // If playback was already Paused or Stopped, the drag leaves it that way. Otherwise it
            // pauses now and resumes in DragCompleted.
            bool isPaused = this.mediaElement.CurrentState == MediaElementState.Paused || this.mediaElement.CurrentState == MediaElementState.Stopped;
            if (isPaused)
            {
                this.playVideoWhenSliderDragIsOver = false;
            }
            else
            {
                this.playVideoWhenSliderDragIsOver = true;
                this.mediaElement.Pause();
            }
        }
        private void HorizontalThumb_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            if (this.playVideoWhenSliderDragIsOver)
                this.mediaElement.Play();
        }

        private void TimelineSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Skips values written by the Rendering handler, so ordinary playback progress does
            // not cause a seek every frame.
            if (duringTickEvent)
                return;

            Seek(this.timelineSlider.Value);
        }


        //每帧更新播放进度
        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            // The flag stays set for the whole handler so the slider write below is not taken as a
            // user seek.
            this.duringTickEvent = true;
            TimeSpan ts = mediaElement.NaturalDuration.TimeSpan;
            // A zero duration, as before media opens, skips the update and avoids dividing by
            // zero.
            if (ts.TotalSeconds != 0)
            {
                // For example, 30 s into a 120 s clip gives 0.25.
                double percentComplete = mediaElement.Position.TotalSeconds / ts.TotalSeconds;

                timelineSlider.Value = percentComplete;

                string str = TimeSpanToString(mediaElement.Position);
                if (currentTimeTextBlock.Text != str)
                    currentTimeTextBlock.Text = str;
            }

            // End of media is detected by comparing the mm:ss texts, which have whole-second
            // precision. The player stops once the current text shows the same second as the
            // total.
            if(currentTimeTextBlock.Text.ToString() ==  totalTimeTextBlock.Text.ToString())
            {

                playPauseButton.IsChecked = false;
                bigPlayButton.Visibility = Visibility.Visible;
                mediaElement.Stop();
            }

            this.duringTickEvent = false;
        }

        private static string TimeSpanToString(TimeSpan time)
        {
            // Hours are folded into minutes: 1 h 5 min 7 s formats as "65:07", and 3 min 4 s as
            // "03:04".
            return string.Format("{0:00}:{1:00}", time.Hours * 60+ time.Minutes,  time.Seconds);
        }


        private void MuteButton_Click(object sender, RoutedEventArgs e)
        {
            // Checked means muted; the tooltip then shows the other action.
            this.mediaElement.IsMuted = muteButton.IsChecked.Value;
            ToolTipService.SetToolTip(this.muteButton, muteButton.IsChecked.Value ? "声音" : "静音");
        }


        private void FullScreenButton_Click(object sender, MouseButtonEventArgs e)
        {
            Content content = Application.Current.Host.Content;
            // Only toggles the host state; the layout change happens in Content_FullScreenChanged.
            content.IsFullScreen = !content.IsFullScreen;
        }

        //全屏提示
        void Content_FullScreenChanged(object sender, EventArgs e)
        {
            // Lets only the player whose form is active react when several players share the host.
            if (!targetForm.IsActive)
                return;
            if (Application.Current.Host.Content.IsFullScreen)
            {
                PlayerFullScreen();
                // The MouseMove and close handlers are attached only in full screen and detached
                // on exit, so repeated toggles never attach them twice.
                this.playerborder.MouseMove += playerborder_MouseMove;
                IsFullScreen = true;
                this.CloseBtn.MouseLeftButtonDown += CloseBtn_MouseLeftButtonDown;
            }
            else
            {
                ReturnWindowsMode();
                IsFullScreen = false;
                this.playerborder.MouseMove -= playerborder_MouseMove;
                this.CloseBtn.MouseLeftButtonDown -= CloseBtn_MouseLeftButtonDown;
            }
        }

        void CloseBtn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The event arguments are unused by the toggle, so null is passed.
            FullScreenButton_Click(null, null);
        }

        void playerborder_MouseMove(object sender, MouseEventArgs e)
        {
            // Restarts the inactivity count that the progress handler uses to hide the toolbar.
            stoptime = 1;
        }

        //非全屏设置
        private void ReturnWindowsMode()
        {
            // Uses the same 5 and 40 pixel margins as UserControl_Loaded, applied to the saved
            // size.
            this.playerborder.Width = backSize.Width;
            this.playerborder.Height = backSize.Height;
            this.mediaElement.Width = backSize.Width - 5;
            this.mediaElement.Height = backSize.Height - 40;

            this.popUp.HorizontalOffset = defaultPoint.X;
            this.popUp.VerticalOffset = defaultPoint.Y;
            ToolTipService.SetToolTip(this.fullScreenButton, "全屏");
            this.transportControls.Visibility = Visibility.Visible;
            this.playerborder.BorderThickness = new Thickness(2);
            // Undoes the hidden cursors set by HideToolsArea.
            this.mediaElement.Cursor = Cursors.Hand;
            this.Cursor = null;
            this.CloseBtn.Visibility = Visibility.Collapsed;
        }

        //全屏播放
        private void PlayerFullScreen()
        {
            // Saved before any resizing so that ReturnWindowsMode can restore it.
            backSize.Width = this.playerborder.ActualWidth;
            backSize.Height = this.playerborder.ActualHeight;

            Size applicationSize = UIUtils.ApplicationHostSize;
            //改变父容器宽和高
            this.playerborder.Width = applicationSize.Width + 2;
            this.playerborder.Height = applicationSize.Height + 10;


            //改变视频显示块的宽和高
            this.mediaElement.Width = applicationSize.Width + 2;
            // For a host height of 768: 768 − 768 × 0.05859375 + 50 = 768 − 45 + 50 = 773.
            this.mediaElement.Height = applicationSize.Height - (double)applicationSize.Height * 0.05859375 + 50;

            //视频显示块的偏移量
            popUp.HorizontalOffset = -354;
            popUp.VerticalOffset = -223;
            
            //改变全屏按钮提示
            ToolTipService.SetToolTip(this.fullScreenButton, "退出全屏");
            // The toolbar starts hidden in full screen, and ShowToolsArea brings it back.
            this.transportControls.Visibility = Visibility.Collapsed;
            this.playerborder.BorderThickness = new Thickness(0);
        }

        //全屏工具栏显示
        private void ShowToolsArea(object sender, MouseEventArgs e)
        {
            // Has no effect in windowed mode.
            if (!Application.Current.Host.Content.IsFullScreen)
                return;

            Size applicationSize = UIUtils.ApplicationHostSize;
            this.transportControls.Visibility = Visibility.Visible;
            // The +25 here against +55 in HideToolsArea leaves room for the toolbar: at a host
            // height of 768 the heights are 748 and 778.
            this.mediaElement.Height = applicationSize.Height - (double)applicationSize.Height * 0.05859375 + 25;
            this.mediaElement.Cursor = Cursors.Hand;
            this.Cursor = null;
            this.CloseBtn.Visibility = Visibility.Visible;

        }

        //全屏工具栏隐藏
        private void HideToolsArea()
        {
            if (!Application.Current.Host.Content.IsFullScreen)
                return;


            // Hides the cursor over the whole control along with the toolbar.
            this.Cursor = Cursors.None;

            Size applicationSize = UIUtils.ApplicationHostSize;
            this.transportControls.Visibility = Visibility.Collapsed;

            this.mediaElement.Height = applicationSize.Height - (double)applicationSize.Height * 0.05859375 + 55;
            this.mediaElement.Cursor = Cursors.None;
            this.CloseBtn.Visibility = Visibility.Collapsed;

        }

        private void UpdateVideoSize()
        {
            // Sizes LayoutRoot and mediaElement to the full host size with no margins.
            Size applicationSize = UIUtils.ApplicationHostSize;
            this.LayoutRoot.Height = applicationSize.Height;
            this.LayoutRoot.Width = applicationSize.Width;
            this.mediaElement.Width = applicationSize.Width;
            this.mediaElement.Height = applicationSize.Height;
        }


        //播放缓冲进度
        private void mediaElement_DownloadProgressChanged(object sender, RoutedEventArgs e)
        {
            // DownloadProgress runs from 0 to 1, and the buffer bar is shown 0.01 behind it, e.g.
            // 0.6 becomes 0.59.
            this.buffertimelineSlider.Value = mediaElement.DownloadProgress-0.01;
            // Any download progress that arrives while not Playing resets the buttons to their
            // paused look.
            if (mediaElement.CurrentState != MediaElementState.Playing)
            {
                playPauseButton.IsChecked = false;
                bigPlayButton.Visibility = Visibility.Visible;
            }
          
        }


        private void mediaElement_BufferingProgressChanged(object sender, RoutedEventArgs e)
        {

            txtBufferProgress.Visibility = Visibility.Visible;
            // BufferingProgress runs from 0 to 1 and is shown as a percentage. The label hides
            // only when it reaches exactly 100.
            double p = this.mediaElement.BufferingProgress * 100;
            string msg = string.Format("正在缓冲：{0}%", p);
            this.txtBufferProgress.Text = msg;
            if (p == 100)
            {
                txtBufferProgress.Visibility = Visibility.Collapsed;

            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A 640×360 control gives a 640×360 border and a 635×320 media element.
            double width = this.ActualWidth;
            double height =this.ActualHeight;
            this.playerborder.Width =  width;
            this.playerborder.Height = height;
            this.mediaElement.Width = width - 5;
            this.mediaElement.Height = height - 40;

            defaultPoint.X =0;
            defaultPoint.Y = 0;
            // The popup is opened before its size is read below.
            popUp.IsOpen = true;

            popUp.HorizontalOffset = defaultPoint.X;
            popUp.VerticalOffset = defaultPoint.Y;

            backSize.Width = popUp.ActualWidth;
            backSize.Height = popUp.ActualHeight;
            // Starts the report loop that drives toolbar hiding and popup visibility.
            this.backgroundWorker.RunWorkerAsync();
        }


        private void PlayMedia(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Compares the state by name, so every state other than Playing, including Buffering,
            // takes the play branch.
            string status = mediaElement.CurrentState.ToString();
            if (status != "Playing")
            {
                this.mediaElement.Play();
                ToolTipService.SetToolTip(this.playPauseButton, "暂停");
                playPauseButton.IsChecked = true;
                bigPlayButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.mediaElement.Pause();
                ToolTipService.SetToolTip(this.playPauseButton, "播放");//视频播放标识
                playPauseButton.IsChecked = false;
                bigPlayButton.Visibility = Visibility.Visible;
            }
        }

    }
}
