/*
 * Shows a fixed-size splash form that reports the licence state held in a Registration object,
 * then either closes itself on a timer or waits for the user. The constructor picks one of three
 * layouts: expired, registered or trial. Only the registered layout starts the close timer and
 * sets a fade-out time, so the other two fade in and stay open. One 10 ms timer drives both the
 * fade-in and the fade-out, comparing the clock against _stopSplashTimer. ShowSplashScreen is the
 * static entry point: expired or unregistered builds show the form modally on the caller's thread,
 * and registered builds run it on a background thread with its own message loop.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BrivoRia.Core.Licensing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace BrivoRia.Core.SplashScreen
{
    public class SplashScreen : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set only in the registered layout, at the moment the close timer starts.
        /// </summary>
        private DateTime _startSplashTimer;
        /// <summary>
        /// After this moment fadeIn_Tick lowers opacity instead of raising it. It stays at
        /// DateTime.MaxValue outside the registered layout, so the form never fades out on its own.
        /// </summary>
        private DateTime _stopSplashTimer;
        
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;

        /// <summary>
        /// Licence state read by the constructor and by the registration flow in skiptimer_tick.
        /// </summary>
        private Registration _reg = new Registration();

        public SplashScreen()
        {
            InitializeComponent();

            labelControl1.Text = "Loading: " + Registration.ProductName ;

            _stopSplashTimer = DateTime.MaxValue;
            // Pinning the minimum and maximum size to the designer size keeps the form from being
            // resized.
            MaximumSize = Size;
            MinimumSize = Size;
            // The form starts fully transparent and fadeIn_Tick brings it up.
            Opacity = 0;

            BuyLink app = new BuyLink();
            string fileName = Application.ExecutablePath;
            BuyLink = app.GetBuyLink();

            // A trial limited by days measures the bar in days. Otherwise the bar counts daily
            // sessions, and the trial branch below sets its position from DailySession.
            progressBarControl1.Properties.Maximum = _reg.Days() > 0
                ? Registration.Days() 
                : Registration.DailyVersionSessions();

            DateTime registeredUntil;

            // Expiry is checked first, so an expired build shows a full bar whatever IsRegistered
            // would report.
            if (Registration.Expired)
            {
                progressBarControl1.Position = progressBarControl1.Properties.Maximum;
                launchButton.Text = "Your Trial Has Expired";
                helpButton.Enabled = false;
            }
            else

            if (Registration.IsRegistered(out registeredUntil))
            {
                // The registered layout has no progress bar and hides both purchase buttons.
                progressBarControl1.Visible = false;
                launchButton.Text = "Registered Edition";
                launchButton.BorderStyle = BorderStyles.NoBorder;
                helpButton.Text = "Launch";
                Patreon.Visible = false;
                AmazonButton.Visible = false;
                // After 5000 ms tmr ticks into launchButton_Click, which closes the form.
                tmr.Enabled = true;

                _startSplashTimer = DateTime.Now;
                _stopSplashTimer = _startSplashTimer.AddMilliseconds(tmr.Interval);
                // The fade-out takes 50 ticks of 0.02 opacity each. With fadeOut.Interval at 10
                // that is 500 ms, so fading begins at start + 5000 - 500 = 4500 ms and ends about
                // when tmr closes the form.
                int interval = Convert.ToInt32(fadeOut.Interval*50.0f);
                _stopSplashTimer = _stopSplashTimer.AddMilliseconds(-interval);
                return;
            }

            else
            {
                progressBarControl1.Position = Registration.DailySession();
                if (Registration.Days() > 0)
                {
                    // For example: "Trial Edition, 12 Days left - Evaluation only".
                    launchButton.Text = "Trial Edition, " + Registration.Remains.ToString() + " Days left";
                    launchButton.Text += Registration.LimitedTrial ? " - Permanent limitations apply": " - Evaluation only";
                }
                else 
                {
                    launchButton.Text = "Trial Edition, " + Registration.Remains.ToString() + " License left of " + Registration.DailyVersionSessions().ToString() + " sessions";
                }
            }

        }

        public Registration Registration
        {
            get { return _reg; }
            set { _reg = value; }
        }

        public string BuyLink
        {
            get { return _buyLink; }
            set { _buyLink = value; }
        }

        /// <summary>
        /// Each tick moves opacity by 0.02, up toward 1 before _stopSplashTimer and down toward 0
        /// after it. Reaching either limit only stops the change; the timer keeps running.
        /// </summary>
        private void fadeIn_Tick(object sender, EventArgs e)
        {
            if (DateTime.Now < _stopSplashTimer)
            {
                if (Opacity < 1)
                {
                    Opacity += .02;
                }
            }
            else if (Opacity > 0)
            {
                Opacity -= .02;
            }
        }

        /// <summary>
        /// Runs on the Buy License button's click. It asks Registration for a link based on the
        /// local directory, stores the link in BuyLink and passes it to Process.Start. Any
        /// exception is swallowed, so the form stays as it is.
        /// </summary>
        private void HelpButton_Click(object sender, EventArgs e)
        {
            try
            {
                BuyLink = Registration.BuyLink(Registration.LocalDirectory());

                Process.Start(BuyLink);

            }
            catch (Exception)
            {
                // leave it be if it fails
            }
        }

        /// <summary>
        /// Runs on tmr's tick, which already arrives on the form's own thread. The Invoke branch
        /// covers a call from another thread.
        /// </summary>
        private void launchButton_Click(object sender, EventArgs e)
        {
           
            // close the splash screen now if it's still open
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.Close));
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Enabled by the Patreon button's click. On the fifth 42 ms tick (about 210 ms) it stops
        /// and resets the timer before the modal dialog opens, so the timer cannot fire again
        /// inside the dialog's message loop. Once the dialog closes, the splash closes if the
        /// licence is not expired or if MultiUserCheck returns true; otherwise it stays open.
        /// </summary>
        private void skiptimer_tick(object sender, EventArgs e)
        {
            _skipCounter++;
            if (_skipCounter == 5)
            {
                skipTimer.Enabled = false;
                _skipCounter = 0;

                RegistrationForm registrationForm = new RegistrationForm();
                registrationForm.LookAndFeel.Assign(this.LookAndFeel);
                registrationForm.ShowDialog();

                if (!_reg.Expired )
                {
                    Close();
                }
                else if(_reg.MultiUserCheck())
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Wired to the Patreon button. It starts the delay that skiptimer_tick counts.
        /// </summary>
        private void AmazonButton_Click(object sender, EventArgs e)
        {
            skipTimer.Enabled = true;
        }

        /// <summary>
        /// Wired to the launch button's click.
        /// </summary>
        private void Patreon_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region threaded splashscreen
        /// <summary>
        /// Once this field is set it is never cleared in this class, so every later
        /// ShowSplashScreen call returns at once.
        /// </summary>
        private static SplashScreen ms_frmSplash = null;
        private static Thread ms_oThread = null;
        private string _buyLink;
        private int _skipCounter;
        
        // Our thread function.  This simply shows the splash screen
        private static void ShowForm(Action splashScreenClosed)
        {
            // Create a new instance of our form and start 
            // the message loop
            ms_frmSplash = new SplashScreen();
            // Blocks this thread in the form's message loop until the form closes. The callback
            // then runs on this background thread, not on the caller's thread.
            Application.Run(ms_frmSplash);

            if (splashScreenClosed != null)
                splashScreenClosed();
        }

        private static void CloseForm() { ms_frmSplash.Close(); }

        /// <summary>
        /// On the modal path ShowDialog blocks the caller until the user closes the form, and the
        /// callback is never invoked. On the registered path a background STA thread runs the form,
        /// which leaves process exit unhindered. The caller then polls every 100 ms until that
        /// thread has created the form and its window handle.
        /// </summary>
        public static void ShowSplashScreen(Action splashScreenClosed)
        {
            Action callback = splashScreenClosed;
            // Make sure it's only launched once.
            if (ms_frmSplash != null)
                return;

            DateTime value;

            // This check uses the shared GlobalRegistrationInstance, not the form's own
            // Registration.
            if (Registration.GlobalRegistrationInstance.Expired || 
                !Registration.GlobalRegistrationInstance.IsRegistered(out value))
            {
                ms_frmSplash = new SplashScreen();
                ms_frmSplash.ShowDialog();
                return;
            }

            ms_oThread = new Thread(() => ShowForm(callback));

             // the thread is a background thread and wont hang up the UI or the splash screen countdown
             // on exit of the app.
            ms_oThread.IsBackground = true;

            // set the new thread as a single threaded apartment
            ms_oThread.SetApartmentState(ApartmentState.STA);

            // Start the thread
            ms_oThread.Start();

            // Loop until the form created for the thread has a window handle
            while (ms_frmSplash == null || !ms_frmSplash.IsHandleCreated) 
                Thread.Sleep(100);
        }

        private void SplashScreen_Load(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
            Show();
            WindowState = FormWindowState.Normal;

        }

        #endregion

        #region designer

        private IContainer components;
        private PanelControl panelImage;
        private PictureBox pictureBox1;
        private System.Windows.Forms.Timer fadeOut;
        private PanelControl panelBottom;
        private ProgressBarControl progressBarControl1;
        private SimpleButton AmazonButton;
        private SimpleButton helpButton;
        private PanelControl panelButtons;
        private SimpleButton launchButton;
        private System.Windows.Forms.Timer tmr;
        private SimpleButton Patreon;
        private System.Windows.Forms.Timer skipTimer;
        private PanelControl panelTitle;
        private LabelControl labelControl1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the title panel at the top, the picture panel below it and the bottom panel
        /// holding the buttons and progress bar, in a 786 by 320 client area. fadeOut starts
        /// enabled. The launch button closes the form through Patreon_Click, Patreon starts
        /// skipTimer, and Buy License opens the buy link.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SplashScreen));
            this.panelImage = new PanelControl();
            this.pictureBox1 = new PictureBox();
            this.fadeOut = new System.Windows.Forms.Timer();
            this.panelBottom = new PanelControl();
            this.panelButtons = new PanelControl();
            this.launchButton = new SimpleButton();
            this.helpButton = new SimpleButton();
            this.Patreon = new SimpleButton();
            this.AmazonButton = new SimpleButton();
            this.progressBarControl1 = new ProgressBarControl();
            this.defaultLookAndFeel1 = new DefaultLookAndFeel();
            this.tmr = new System.Windows.Forms.Timer();
            this.skipTimer = new System.Windows.Forms.Timer();
            this.panelTitle = new PanelControl();
            this.labelControl1 = new LabelControl();
            ((ISupportInitialize)(this.panelImage)).BeginInit();
            this.panelImage.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((ISupportInitialize)(this.panelTitle)).BeginInit();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelImage
            // 
            this.panelImage.Appearance.BackColor = Color.White;
            this.panelImage.Appearance.Options.UseBackColor = true;
            this.panelImage.Controls.Add(this.pictureBox1);
            this.panelImage.Dock = DockStyle.Top;
            this.panelImage.Location = new Point(0, 29);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new Size(786, 202);
            this.panelImage.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(784, 201);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // fadeOut
            // 
            this.fadeOut.Enabled = true;
            this.fadeOut.Interval = 10;
            this.fadeOut.Tick += new EventHandler(this.fadeIn_Tick);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.panelButtons);
            this.panelBottom.Controls.Add(this.progressBarControl1);
            this.panelBottom.Dock = DockStyle.Fill;
            this.panelBottom.Location = new Point(0, 231);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(786, 89);
            this.panelBottom.TabIndex = 1;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.launchButton);
            this.panelButtons.Controls.Add(this.helpButton);
            this.panelButtons.Controls.Add(this.Patreon);
            this.panelButtons.Controls.Add(this.AmazonButton);
            this.panelButtons.Dock = DockStyle.Top;
            this.panelButtons.Location = new Point(2, 2);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new Size(782, 66);
            this.panelButtons.TabIndex = 6;
            // 
            // launchButton
            // 
            this.launchButton.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.launchButton.Appearance.Options.UseFont = true;
            this.launchButton.Dock = DockStyle.Fill;
            this.launchButton.Location = new Point(141, 2);
            this.launchButton.Name = "launchButton";
            this.launchButton.Size = new Size(333, 62);
            this.launchButton.TabIndex = 6;
            this.launchButton.Text = "Continue";
            this.launchButton.Click += new EventHandler(this.Patreon_Click);
            // 
            // helpButton
            // 
            this.helpButton.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.helpButton.Appearance.Options.UseFont = true;
            this.helpButton.DialogResult = DialogResult.OK;
            this.helpButton.Dock = DockStyle.Left;
            this.helpButton.Location = new Point(2, 2);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new Size(139, 62);
            this.helpButton.TabIndex = 5;
            this.helpButton.Text = "Help";
            // 
            // Patreon
            // 
            this.Patreon.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.Patreon.Appearance.Options.UseFont = true;
            this.Patreon.Dock = DockStyle.Right;
            this.Patreon.Image = ((Image)(resources.GetObject("Patreon.Image")));
            this.Patreon.ImageLocation = ImageLocation.MiddleRight;
            this.Patreon.Location = new Point(474, 2);
            this.Patreon.Name = "Patreon";
            this.Patreon.Size = new Size(99, 62);
            this.Patreon.TabIndex = 5;
            this.Patreon.Text = "Patreon";
            this.Patreon.Click += new EventHandler(this.AmazonButton_Click);
            // 
            // AmazonButton
            // 
            this.AmazonButton.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.AmazonButton.Appearance.Options.UseFont = true;
            this.AmazonButton.Dock = DockStyle.Right;
            this.AmazonButton.Image = ((Image)(resources.GetObject("AmazonButton.Image")));
            this.AmazonButton.ImageLocation = ImageLocation.MiddleRight;
            this.AmazonButton.Location = new Point(573, 2);
            this.AmazonButton.Name = "AmazonButton";
            this.AmazonButton.Size = new Size(207, 62);
            this.AmazonButton.TabIndex = 5;
            this.AmazonButton.Text = "Buy License";
            this.AmazonButton.Click += new EventHandler(this.HelpButton_Click);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Dock = DockStyle.Bottom;
            this.progressBarControl1.Location = new Point(2, 69);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new Size(782, 18);
            this.progressBarControl1.TabIndex = 0;
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Office 2013";
            // 
            // tmr
            // 
            this.tmr.Interval = 5000;
            this.tmr.Tick += new EventHandler(this.launchButton_Click);
            // 
            // skipTimer
            // 
            this.skipTimer.Interval = 42;
            this.skipTimer.Tick += new EventHandler(this.skiptimer_tick);
            // 
            // panelTitle
            // 
            this.panelTitle.Appearance.BackColor = SystemColors.ActiveCaption;
            this.panelTitle.Appearance.BackColor2 = SystemColors.GradientActiveCaption;
            this.panelTitle.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.panelTitle.Appearance.ForeColor = Color.White;
            this.panelTitle.Appearance.Options.UseBackColor = true;
            this.panelTitle.Appearance.Options.UseFont = true;
            this.panelTitle.Appearance.Options.UseForeColor = true;
            this.panelTitle.Appearance.Options.UseTextOptions = true;
            this.panelTitle.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.panelTitle.Controls.Add(this.labelControl1);
            this.panelTitle.Dock = DockStyle.Top;
            this.panelTitle.Location = new Point(0, 0);
            this.panelTitle.LookAndFeel.Style = LookAndFeelStyle.Flat;
            this.panelTitle.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new Size(786, 29);
            this.panelTitle.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = SystemColors.ActiveCaptionText;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl1.BorderStyle = BorderStyles.NoBorder;
            this.labelControl1.Dock = DockStyle.Fill;
            this.labelControl1.Location = new Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(780, 23);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Loading...";
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(786, 320);
            this.ControlBox = false;
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelImage);
            this.Controls.Add(this.panelTitle);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreen";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.SplashScreen_Load);
            ((ISupportInitialize)(this.panelImage)).EndInit();
            this.panelImage.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((ISupportInitialize)(this.panelTitle)).EndInit();
            this.panelTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
