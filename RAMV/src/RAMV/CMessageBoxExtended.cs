//Namespace declaration
#region NameSpace
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.IO;
using Microsoft.Win32;
using RAMV;
#endregion
namespace RAMV
{
	/// <summary>
	/// This is the Source Command Center MessageBox Extended 
	/// This is an ResourceList Managed Form
	/// This is an Extended Version of Standard MessageBox
	/// This version allows 3 Buttons to show at a time
	/// which will allow any customer to use this control
	/// with user friendly behavior
	/// </summary>

	public class CMessageBoxExtended : System.Windows.Forms.Form
    {
		#region Constructors
		public CMessageBoxExtended()
		{
            //Initialize the default variables
			InitializeComponent();
			m_oIWin32Window = null;
			m_bDefaultButtonSet = false; 
			m_bMessageBoxDefaultOptionsSet = false;
			m_sCaption = "";
			m_oMessageBoxIcon = System.Windows.Forms.MessageBoxIcon.Information;

			m_oButton1Type = System.Windows.Forms.DialogResult.None;
			m_oButton2Type = System.Windows.Forms.DialogResult.None;
			m_oButton3Type = System.Windows.Forms.DialogResult.None;
			m_oOwner = null;
            m_bDoNotReadUISpecific = false;
           
            // ReadResources reads m_bDoNotReadUISpecific, so this call must stay after the field
            // assignments.
            ReadResources();
		}

		public CMessageBoxExtended(bool bEnglishOnly) //Let's say this form is an English only form. Can be good for some cases. Just a little bit of Fancification:) 
		{
            //Initialize the default variables
			InitializeComponent();
			m_oIWin32Window = null;
			m_bDefaultButtonSet = false; 
			m_bMessageBoxDefaultOptionsSet = false;
			m_sCaption = "";
			m_oMessageBoxIcon = System.Windows.Forms.MessageBoxIcon.Information;

			m_oButton1Type = System.Windows.Forms.DialogResult.None;
			m_oButton2Type = System.Windows.Forms.DialogResult.None;
			m_oButton3Type = System.Windows.Forms.DialogResult.None;
			m_oOwner = null;
            // True skips the culture-specific override files and loads only the neutral resources.
            m_bDoNotReadUISpecific = bEnglishOnly;
            ReadResources();
		}
		#endregion

		#region Public Accessories
		//Let's expose what we really need to our customers
		//suppose this is a member of member of a class


		public IWin32Window WindowPointer
		{
			get{ return m_oIWin32Window; } 
			
			set	
			{
                //If owner is null then make it appear in the middle of the screen
				m_oIWin32Window=value;

				// A null owner centres the dialog on screen; otherwise it centres on its parent.
				// ResizeForm makes the same choice again just before showing.
				if(m_oIWin32Window==null)
				{
					StartPosition=System.Windows.Forms.FormStartPosition.CenterScreen;
				}
					//instead if owner is some otherform the it is managed by main code
				else
				{
					StartPosition=System.Windows.Forms.FormStartPosition.CenterParent;
				}
			}
		}

        //ShowLink is used to show or hide the LinkLabel

        //LinkLabel
        private static bool m_ShowLink;

        /// <summary>
        /// Static, so it holds the last checkbox state from any instance and can still be read
        /// after the dialog has closed.
        /// </summary>
        public static bool DontShowCheckboxChecked
        {
            get
            {
                return m_DontShowMeStatus;
            }
        }
        private static bool m_DontShowMeStatus;

        #endregion


        #region 3D Components
        internal System.Windows.Forms.Button m_oCmdButton1;
		internal System.Windows.Forms.Button m_oCmdButton2;
		internal System.Windows.Forms.Button m_oCmdButton3;
		private System.Windows.Forms.Form m_oOwner;
		private System.Windows.Forms.Label m_oLabel;
		private System.Windows.Forms.PictureBox m_oPictureBox;
		private System.Windows.Forms.GroupBox m_oGroupBox;
		#endregion

		#region Variables
		private System.Windows.Forms.MessageBoxIcon m_oMessageBoxIcon;
		private int m_iMessageBoxIconNumber;
		private System.Windows.Forms.IWin32Window m_oIWin32Window;
		private CResourceManger m_oResourceManger;	
		private string m_sCaption;
		private bool m_bDefaultButtonSet;
		private System.Windows.Forms.MessageBoxDefaultButton m_oMessageBoxDefaultButton;
		private bool m_bMessageBoxDefaultOptionsSet;
		private System.Windows.Forms.MessageBoxOptions m_oMessageBoxDefaultOptions;
		private System.Windows.Forms.DialogResult m_oButton1Type;
		private System.Windows.Forms.DialogResult m_oButton2Type;
		private System.Windows.Forms.DialogResult m_oButton3Type;
		private int m_iMaximumCharactersPerLine=400;
		private int m_iMinimumCharactersPerLine=100; //This change creates really thin dialog. Have changed. Always assume decimation is okay Even in databases
        internal static System.Collections.SortedList m_oResources;
        internal static ResourceManager m_oResourceManager;
        private bool m_bDoNotReadUISpecific;
        internal static string m_sUIResourcesLoaded;
		#endregion

		private System.Windows.Forms.ImageList m_oImageList;
		private System.ComponentModel.IContainer components;
		public static System.Windows.Forms.Form OwnerForm;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
		#region Component Designer generated code
        private System.Windows.Forms.LinkLabel link_tellme_more;
        private System.Windows.Forms.CheckBox chkShowOnce;
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMessageBoxExtended));
            this.m_oCmdButton1 = new System.Windows.Forms.Button();
            this.m_oCmdButton2 = new System.Windows.Forms.Button();
            this.m_oCmdButton3 = new System.Windows.Forms.Button();
            this.m_oLabel = new System.Windows.Forms.Label();
            this.m_oPictureBox = new System.Windows.Forms.PictureBox();
            this.m_oGroupBox = new System.Windows.Forms.GroupBox();
            this.m_oImageList = new System.Windows.Forms.ImageList(this.components);
            this.link_tellme_more = new System.Windows.Forms.LinkLabel();
            this.chkShowOnce = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_oPictureBox)).BeginInit();
            this.m_oGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_oCmdButton1
            // 
            resources.ApplyResources(this.m_oCmdButton1, "m_oCmdButton1");
            this.m_oCmdButton1.Name = "m_oCmdButton1";
            // 
            // m_oCmdButton2
            // 
            resources.ApplyResources(this.m_oCmdButton2, "m_oCmdButton2");
            this.m_oCmdButton2.Name = "m_oCmdButton2";
            // 
            // m_oCmdButton3
            // 
            resources.ApplyResources(this.m_oCmdButton3, "m_oCmdButton3");
            this.m_oCmdButton3.Name = "m_oCmdButton3";
            // 
            // m_oLabel
            // 
            resources.ApplyResources(this.m_oLabel, "m_oLabel");
            this.m_oLabel.Name = "m_oLabel";
            // 
            // m_oPictureBox
            // 
            resources.ApplyResources(this.m_oPictureBox, "m_oPictureBox");
            this.m_oPictureBox.Name = "m_oPictureBox";
            this.m_oPictureBox.TabStop = false;
            // 
            // m_oGroupBox
            // 
            this.m_oGroupBox.Controls.Add(this.m_oLabel);
            resources.ApplyResources(this.m_oGroupBox, "m_oGroupBox");
            this.m_oGroupBox.Name = "m_oGroupBox";
            this.m_oGroupBox.TabStop = false;
            // 
            // m_oImageList
            // 
            this.m_oImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_oImageList.ImageStream")));
            this.m_oImageList.TransparentColor = System.Drawing.Color.White;
            this.m_oImageList.Images.SetKeyName(0, "");
            this.m_oImageList.Images.SetKeyName(1, "");
            this.m_oImageList.Images.SetKeyName(2, "");
            this.m_oImageList.Images.SetKeyName(3, "");
            this.m_oImageList.Images.SetKeyName(4, "");
            // 
            // link_tellme_more
            // 
            resources.ApplyResources(this.link_tellme_more, "link_tellme_more");
            this.link_tellme_more.Name = "link_tellme_more";
            this.link_tellme_more.TabStop = true;
            this.link_tellme_more.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_tellme_more_LinkClicked);
            // 
            // chkShowOnce
            // 
            resources.ApplyResources(this.chkShowOnce, "chkShowOnce");
            this.chkShowOnce.Name = "chkShowOnce";
            this.chkShowOnce.UseVisualStyleBackColor = true;
            this.chkShowOnce.CheckedChanged += new System.EventHandler(this.chkShowOnce_CheckedChanged);
            // 
            // CMessageBoxExtended
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.link_tellme_more);
            this.Controls.Add(this.chkShowOnce);
            this.Controls.Add(this.m_oGroupBox);
            this.Controls.Add(this.m_oPictureBox);
            this.Controls.Add(this.m_oCmdButton3);
            this.Controls.Add(this.m_oCmdButton2);
            this.Controls.Add(this.m_oCmdButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMessageBoxExtended";
            this.TopMost = true;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CMessageBoxExtended_Closing);
            this.Load += new System.EventHandler(this.CMessageBoxExtended_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_oPictureBox)).EndInit();
            this.m_oGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private enum IconNumbers
        {
            Asterisk = 0, Information = 0, Error = 1, Warning = 2, Exclamation = 2, Hand = 1, Question = 3, Stop = 4
        }
		#region Private Accessories

        // GetResource: Takes a resource name and returns the string value of the resource in the current UI culture

        private string GetResource(string sResourceName)
        { 
            string sResourceValue="";
            //Utility function to manage the Language File
            //Make a user defined resource file RAMVExtendedUI.resx
            //Tell the location in the registry

            //Read the Registry and know where to pick this language file from

            if (m_oResources == null && m_oResourceManager ==null)
            {  
                ReadResources();
            }
            //Let's Re-read the resources, if the current UI is not the one we got the resources for

            if (m_sUIResourcesLoaded != System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToUpper())
            {
                UpdateLanguage();
            }
            if (m_oResources != null)
            {
                if (m_oResources.Contains(sResourceName)) sResourceValue = m_oResources[sResourceName].ToString();
                
            }
            else
                if (m_oResourceManager != null) sResourceValue = m_oResourceManager.GetString(sResourceName);

            // A missing key, or a null from the ResourceManager, gives an empty string rather than
            // null. Found values are trimmed.
            if (sResourceValue == null) sResourceValue = "";
            if (sResourceValue != "") sResourceValue = sResourceValue.Trim();

            return sResourceValue;
        }
    
		//Let's set the icon
		private void ChoseIcon()
		{   //Let's capture the image from the ImageList object
            //Create a temp bitmap and make it transparent and assign it to the picturebox image
            System.Drawing.Bitmap oBitmap;
			// Image index by icon: Information or Asterisk 0, Error or Hand 1, Warning or
			// Exclamation 2, Question 3. Any other value, including None, falls back to 0.
			System.Drawing.Size oSize = new Size(32,32);

            //Chose the image index from the ImageList collection, based on the supplied Icon Type from the user
			if(m_oMessageBoxIcon==System.Windows.Forms.MessageBoxIcon.Asterisk)	m_iMessageBoxIconNumber=0; 
			else if (m_oMessageBoxIcon==System.Windows.Forms.MessageBoxIcon.Information) m_iMessageBoxIconNumber=0; //Index Corresponding to Information or Asterisk.
                else if(m_oMessageBoxIcon==System.Windows.Forms.MessageBoxIcon.Error) m_iMessageBoxIconNumber=1;
                    else if(m_oMessageBoxIcon==System.Windows.Forms.MessageBoxIcon.Warning) m_iMessageBoxIconNumber=2;  //Index Corresponding to Warning or Exclamation.
                        else if (m_oMessageBoxIcon==System.Windows.Forms.MessageBoxIcon.Hand) m_iMessageBoxIconNumber=1; // Index Corresponding to Error or Hand.
                                else if(m_oMessageBoxIcon==System.Windows.Forms.MessageBoxIcon.Exclamation) m_iMessageBoxIconNumber=2;
                                    else if(m_oMessageBoxIcon==System.Windows.Forms.MessageBoxIcon.Question) m_iMessageBoxIconNumber=3;
                                        else if(m_oMessageBoxIcon==System.Windows.Forms.MessageBoxIcon.Hand) m_iMessageBoxIconNumber=4;
                                            else m_iMessageBoxIconNumber=0;
            
			// The chosen image is scaled to 32 by 32 pixels, and white is made transparent to
			// match the image list's TransparentColor.
			oBitmap = new System.Drawing.Bitmap(m_oImageList.Images[m_iMessageBoxIconNumber],oSize);
			oBitmap.MakeTransparent(System.Drawing.Color.White);
			m_oPictureBox.Image=oBitmap;   
		}

        //ChoseButtons - function to control what buttons needs to be wired to what action.
        // called by default when a message box wont in use
		internal void  ChoseButtons(MessageBoxButtons oButtons)
		{
			// Because button 1 is the rightmost, each layout is filled from the right. YesNoCancel
			// reads Yes, No, Cancel from left to right, and OKCancel reads OK, Cancel. Any value
			// not listed falls back to a single OK button. Slots left as None are hidden later in
			// ReSizeFormBasedOnText.
			switch(oButtons)
			{
				case MessageBoxButtons.AbortRetryIgnore: //You can choose to use this behavior or the Android default Behavior.
					m_oButton1Type = System.Windows.Forms.DialogResult.Ignore;
					m_oButton2Type = System.Windows.Forms.DialogResult.Retry;
					m_oButton3Type=  System.Windows.Forms.DialogResult.Abort;
					break;
				
				case MessageBoxButtons.OK:
					m_oButton1Type = System.Windows.Forms.DialogResult.OK;
					m_oButton2Type = System.Windows.Forms.DialogResult.None; //Hide the button
					m_oButton3Type=  System.Windows.Forms.DialogResult.None; //Hide the button
					break;
				
				case MessageBoxButtons.OKCancel: //You can choose to use this behavior or the Android default Behavior.
					m_oButton1Type = System.Windows.Forms.DialogResult.Cancel; //Let's Shift the OK Button 
					m_oButton2Type = System.Windows.Forms.DialogResult.OK;
					m_oButton3Type=  System.Windows.Forms.DialogResult.None;
					break;
				
				case MessageBoxButtons.RetryCancel:
					m_oButton1Type = System.Windows.Forms.DialogResult.Cancel;
					m_oButton2Type = System.Windows.Forms.DialogResult.Retry;
					m_oButton3Type=  System.Windows.Forms.DialogResult.None;
					break;
				
				case MessageBoxButtons.YesNo:
					m_oButton1Type = System.Windows.Forms.DialogResult.No;
					m_oButton2Type = System.Windows.Forms.DialogResult.Yes;
					m_oButton3Type=  System.Windows.Forms.DialogResult.None;
					break;
				
				case MessageBoxButtons.YesNoCancel:
					m_oButton1Type = System.Windows.Forms.DialogResult.Cancel;
					m_oButton2Type = System.Windows.Forms.DialogResult.No;
					m_oButton3Type=  System.Windows.Forms.DialogResult.Yes;
					break;
				
				default:
					m_oButton1Type = System.Windows.Forms.DialogResult.OK;
					m_oButton2Type = System.Windows.Forms.DialogResult.None;
					m_oButton3Type=  System.Windows.Forms.DialogResult.None;
					break;
			}
		}
		
        //reSzieFormBasedOnText - The core magic happens here, to resize this form and suite the amount of text supplied at run time.
        //Called by showMessageBox.
		private void ReSizeFormBasedOnText() 
		{
            // List of local variable used in this function;
			int iLen,iLines; 
			int iMaxLen=0; 
			int iMaxMessageLabelHeight=15;
			
			int iLeft=16; //0
			int iInnerUI_SideBorderWidth=16; //32
			int iInnerUI_TopAndBottomBorderWidth = 24; //40
			int iDistBtwButtons = 8; //16.
			int iDistMsgLabelToInnerUI_Right=8; //16
			int iDistBetweenUIviewandTheActualWindow = 16;
			int iLabelWidth;
			int iLabelHeight;
			int iMessageBoxFormWidth;
			int iMessageBoxFormHeight;
			int iMessageBoxInnerUIWidth;
			int iMessageBoxInnerUIHeight;

			System.Drawing.Graphics oGraphicsOnForm = this.CreateGraphics();
			System.Drawing.Font oFont = m_oLabel.Font;
			
			//Let's adjust the button positions before doing anything. Let's hide no needed buttons and show up needed buttons

			if(m_oButton3Type==System.Windows.Forms.DialogResult.None) 
			{
				m_oCmdButton3.Enabled=false;
				m_oCmdButton3.Visible=false;
			}
            else //Let's assume we need to show button 3. Mostly you should see YesNoCancel type of buttons.
            {
                //Show and enable button 3
                m_oCmdButton3.Enabled = true;
                m_oCmdButton3.Visible = true;
                // A button whose DialogResult is None does not close the dialog with a result. The
                // label comes from the resource whose key is the DialogResult name, such as "Yes"
                // or "Cancel", padded with six leading spaces.
                m_oCmdButton3.DialogResult = m_oButton3Type; // be sure to assign the dialogResult. with out this you will not be able to get the results back.
                m_oCmdButton3.Text = "      " + GetResource(m_oButton3Type.ToString());
            }

            // Let's take care of the second button . If we need to show button 3, then we must need to show button 2. So wise man say - check for button 3 first, and then check for button 2
            if (m_oButton2Type == System.Windows.Forms.DialogResult.None)
            {
                m_oCmdButton2.Enabled = false;
                m_oCmdButton2.Visible = false;
            }
            else //Let's assume we need to show button 2. Mostly you should see Yes\No, OK\cancel type of buttons.
            {
                m_oCmdButton2.Enabled = true;
                m_oCmdButton2.Visible = true;
                m_oCmdButton2.DialogResult = m_oButton2Type;
                m_oCmdButton2.Text = "      " + GetResource(m_oButton2Type.ToString());
            }

			//Let's take care of the Button One . If we need to show button 3, then we must need to show button 2 and 1.So wise man say - check for button 3 first, and then check for button 2 and button1

			if(m_oButton1Type==System.Windows.Forms.DialogResult.None) 
			{
				m_oCmdButton1.Enabled=false;
				m_oCmdButton1.Visible=false;
			}
			else //Let's assume we need to show button 1. Mostly you should see Yes\No, OK\cancel type of buttons. I hope no one will see "Button3 = Yes, Button  2 = null, Button 1 = No LOL"
			{
				m_oCmdButton1.Enabled=true;
				m_oCmdButton1.Visible=true;
                m_oCmdButton1.DialogResult = m_oButton1Type;
                m_oCmdButton1.Text = "      " + GetResource(m_oButton1Type.ToString());
			}

			//Tweaking a little bit to make the dialog appear decent
			if(m_oCmdButton1.Enabled && !m_oCmdButton2.Enabled && !m_oCmdButton3.Enabled) 
			{  //If only One Button Show then decrease the speed of enlargement
				// This changes the instance field, so the lower minimum also applies to any later
				// resize of the same form.
				m_iMinimumCharactersPerLine = 20; // to make the form not too big
			}
			
			if(m_oCmdButton1.Enabled && m_oCmdButton2.Enabled && !m_oCmdButton3.Enabled) 
			{  //If only 2 Button Show then increase the speed of enlargement a little bit 
				m_iMinimumCharactersPerLine=30; // to make the form not too big
			}

			//Let's do our main calculation to get the suitable label size
			//Get the total number of lines we need on the screen.Let's replace break(return) to spaces so that the whole	
			string[] oValue = m_oLabel.Text.Split('\n');
			iLines=oValue.Length;
			for(int iCurrentLine=0;iCurrentLine<oValue.Length;iCurrentLine++)
			{
				//Let's do foreach statement here to get more accurate line. Beware C/C++ evaluates only the first conditional if it needs execution, then to be sure you need to evaluate the 2nd on yourself.
				int iLenOfThisLineInCharacters = (int)oGraphicsOnForm.MeasureString(oValue[iCurrentLine],oFont).Width;
				int iHeightOfThisLineInCharacters = (int)oGraphicsOnForm.MeasureString(oValue[iCurrentLine],oFont).Height;

				//Get the maximum possible Height of any line
				if(iHeightOfThisLineInCharacters>iMaxMessageLabelHeight) iMaxMessageLabelHeight=iHeightOfThisLineInCharacters;
				
				//Let's get the maximum Width of this Window
				if(iLenOfThisLineInCharacters>iMaxLen)
				{
					//Get hold of the innocent little man			
					iMaxLen=iLenOfThisLineInCharacters;
					// The minimum is applied only when a line sets a new maximum. These widths are
					// pixels from MeasureString. Example: with one button the minimum is 20, so a
					// 12 pixel line still yields a width of 20.
					if(iMaxLen<m_iMinimumCharactersPerLine) iMaxLen=m_iMinimumCharactersPerLine;
				}
				
				//Let's get the maximum Height of this Window. It's just for the sake of completion of calculation. 

				if(iLenOfThisLineInCharacters>m_iMaximumCharactersPerLine)
				{
					// Each full 400 pixels by which a line exceeds the maximum adds one wrapped
					// line. Example: a 950 pixel line goes 950, 550, 150, so it adds two extra
					// lines, and the width is then capped at 400.
					for(; iLenOfThisLineInCharacters>m_iMaximumCharactersPerLine;iLenOfThisLineInCharacters = iLenOfThisLineInCharacters - m_iMaximumCharactersPerLine)
					{	
						iLines++;//Increase the number of lines to be displayed when the next string go crazy
					}
					//Hack the Absolute Max Length
					iMaxLen=m_iMaximumCharactersPerLine; 
				}

			}
			
			if(iLines<=1) iLines=iLines+1; //As we have 1 line only, we need to be polite enough to provide another line for beauty purposes :)

			//Let's Calculate the Existing Window border area
			
			//Get the current Total Window Size Left Area
			int iLeftArea = this.Size.Width - m_oGroupBox.Size.Width;// Should be a static value and should not change with UI
			// Both border areas are taken from the current form and group box sizes. These two
			// lines must therefore run before the group box and form are resized below; after that
			// they would measure the new sizes.
			int iTopArea = this.Size.Height-m_oGroupBox.Size.Height; // Should be a static value and should not change with UI			

			//Set the Label Properties
			iLabelWidth = iMaxLen+20;// y is '20'? Just to make the UI look neat in Dialog form. 
			// Height is the line count times the tallest measured line, and never less than 15
			// pixels per line. Width is the widest line plus 20.
			iLabelHeight = iLines*iMaxMessageLabelHeight;
			m_oLabel.Size = new System.Drawing.Size(iLabelWidth,iLabelHeight);
       

			//Let's get what a Spiderman Can do for the InnerUI
			iMessageBoxInnerUIWidth = iLabelWidth + iInnerUI_SideBorderWidth;
			// The group box is 16 pixels wider and 24 pixels taller than the label. The form then
			// adds back the border area measured above.
			iMessageBoxInnerUIHeight = iLabelHeight + iInnerUI_TopAndBottomBorderWidth;//For Buttons

			m_oGroupBox.Size= new System.Drawing.Size(iMessageBoxInnerUIWidth,iMessageBoxInnerUIHeight); 
       
			//Let's set some MessageBoxUI to what the customer needs
			iMessageBoxFormWidth=m_oGroupBox.Size.Width + iLeftArea;
			iMessageBoxFormHeight=m_oGroupBox.Size.Height + iTopArea;
			this.Size=new System.Drawing.Size(iMessageBoxFormWidth,iMessageBoxFormHeight);
			// Buttons are laid out from the right edge leftwards. Button 1 is always the
			// rightmost, button 2 sits 8 pixels to its left, and button 3 sits 8 pixels left of
			// that. Hidden buttons still get a position, so the chain of positions never breaks.
			m_oCmdButton1.Location=new System.Drawing.Point(this.Size.Width - iDistBetweenUIviewandTheActualWindow - m_oCmdButton1.Width - 10,m_oGroupBox.Size.Height + iDistBtwButtons);
			m_oCmdButton2.Location = new System.Drawing.Point(m_oCmdButton1.Location.X-iDistMsgLabelToInnerUI_Right-m_oCmdButton2.Width,m_oGroupBox.Size.Height + iDistBtwButtons);
			m_oCmdButton3.Location = new System.Drawing.Point(m_oCmdButton2.Location.X-iDistMsgLabelToInnerUI_Right-m_oCmdButton3.Width,m_oGroupBox.Size.Height + iDistBtwButtons);

            // Show LinkLabel and CheckBox
            link_tellme_more.Location = new System.Drawing.Point(iLeft + 56, m_oGroupBox.Size.Height + iDistBtwButtons);
            chkShowOnce.Location = new System.Drawing.Point(iLeft + 56, m_oGroupBox.Size.Height + iDistBtwButtons+30);
		}
        #endregion
        #region Functions
        //Let's take care of language change runtime.
        //Just provide a function and subscribe to the Thread for its CultureChange event
        public static void SetToDefaultLanguage()
        {

            // Same as UpdateLanguage, but the instance is English-only, so only the neutral file
            // or the embedded table is loaded.
            if (m_oResources != null)
            {
                m_oResources.Clear();
                m_oResources = null;
            }
            m_oResourceManager = null;
            CMessageBoxExtended oMessageBox = new CMessageBoxExtended(true);

        }

        /// <summary>
        /// Clears the shared caches, then builds a throwaway instance only so that its constructor
        /// reloads them for the current UI culture.
        /// </summary>
        public static void UpdateLanguage()
        {
            if (m_oResources != null)
            {
                m_oResources.Clear();
                m_oResources = null;
            }
            m_oResourceManager = null;
            CMessageBoxExtended oMessageBox = new CMessageBoxExtended(false);
        }



        private void ReadLanguageSpecific(string sLanguageDirectory, string sNeutralFile)
        {
            string sPathOnly = System.IO.Path.GetDirectoryName(sNeutralFile);
            string sFileNameOnly = System.IO.Path.GetFileName(sNeutralFile);
            string sLocalDirectory;
            string sFileOnDisk;
            //To support UI name standard with 'en_US' Culture codes
            sLocalDirectory = sPathOnly;
            sFileOnDisk = null;
            
            if (!sLocalDirectory.EndsWith(@"\")) sLocalDirectory = sLocalDirectory + @"\";
            // The override file has the same name as the neutral file and sits in a subfolder
            // named after the upper-cased culture. Example: Res\X.resx with culture fr-FR gives
            // Res\FR-FR\X.resx.
            sFileOnDisk = sLocalDirectory + sLanguageDirectory + @"\" + sFileNameOnly;//File function is based on case sensitive GetFileName
            
            if (sFileOnDisk != null)
            {
                if (System.IO.File.Exists(sFileOnDisk))
                {
                    // Read errors are swallowed. Entries added before a failure stay in the cache.
                    try
                    {
                        
                        System.Resources.ResXResourceReader oResourceReader = new ResXResourceReader(sFileOnDisk);
                        System.Collections.IDictionaryEnumerator iDictRes = oResourceReader.GetEnumerator();
                        iDictRes.Reset(); //Just in case:)





                        if (m_oResources == null)
                        {
                            m_oResources = new System.Collections.SortedList();
                        }



                        while (iDictRes.MoveNext())
                        {
                            //Let's replace the same keys by highest precedence
                            if (m_oResources.Contains(iDictRes.Key.ToString()))
                            {
                                // Override files win: an existing key is replaced, because
                                // SortedList.Add throws on a duplicate key.
                                m_oResources[iDictRes.Key.ToString()] = iDictRes.Value.ToString();
                            }
                            else
                            {
                                m_oResources.Add(iDictRes.Key.ToString(), iDictRes.Value.ToString());
                            }
                            
                        }
                    }
                    catch (Exception oEx)
                    {
                    }
                }
            }
        }
        private void ReadResources()
        {
            //Utility function to manage the Language File
            //Make a user defined resource file RAMVExtendedUI.resx
            //Tell the location in the registry
            string sResourceFile;
            Microsoft.Win32.RegistryKey regKeyLocalMachine= Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Ixdalin\\RAMV");
            try
            {
                // Nothing is reloaded while either cache is filled. Callers must clear both, as
                // UpdateLanguage does, to force a reload.
                if (m_oResources == null && m_oResourceManager == null)
                {
                    // The resource file path comes from the "ExtendedUI" value under the local
                    // machine key. If the key or value is absent this throws, and the catch falls
                    // back to the resources embedded in this assembly.
                    sResourceFile = regKeyLocalMachine.GetValue("ExtendedUI").ToString();
                    if (System.IO.File.Exists(sResourceFile))
                    {
                        System.Resources.ResXResourceReader oResourceReader = new ResXResourceReader(sResourceFile);
                        System.Collections.IDictionaryEnumerator iDictRes = oResourceReader.GetEnumerator();
                        iDictRes.Reset(); //Let's start from the top
                       
                        //Just in case
                        m_oResources = new System.Collections.SortedList();

                        while (iDictRes.MoveNext())
                        {
                            // Add is used for the neutral file; language-specific files read
                            // afterwards overwrite these entries.
                            m_oResources.Add(iDictRes.Key.ToString(), iDictRes.Value.ToString());
                        }

                        //Let's get hold of other language specific resources to for the current UI, provided the current UI is not 'en-US'

                        if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name != "en-US" && System.Threading.Thread.CurrentThread.CurrentUICulture.Name != "" && !m_bDoNotReadUISpecific)
                        {
                            ReadLanguageSpecific(System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToUpper(), sResourceFile);
                            m_sUIResourcesLoaded = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToUpper();
                        }
                        else
                        {
                            m_sUIResourcesLoaded = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToUpper();
                        }
                    }
                    else //OOPS! something went wrong. Let's read it from the Dll's resource file;
                    {
                        // With no file on disk the embedded "RAMV.ExtendedUIResources" table is
                        // used. m_oResources stays null, so GetResource reads from the
                        // ResourceManager instead.
                        m_oResourceManager = new System.Resources.ResourceManager("RAMV.ExtendedUIResources", System.Reflection.Assembly.GetExecutingAssembly());
                        m_oResources = null;
                    }
                    
                }
            }
            catch (Exception oEx)
            {

                //Let's try to read the resource from the Dll file it self. In this case this Dll should be assembly self descriptive to serve its intended purpose
                m_oResourceManager = new System.Resources.ResourceManager("RAMV.ExtendedUIResources", System.Reflection.Assembly.GetExecutingAssembly());
                m_oResources = null;
            }
        }
        
        //ShowMessageBox function. Has a lot of accessories...
        //This is the most important part of this component
        //you don't get a public true static method, but hey, no one is gonna complain
		public DialogResult ShowMessageBox(string sText) 
		{
           // m_ShowLink is static and is set by each static Show before the instance is built. The
           // most recent Show call therefore decides whether the link is visible.
           link_tellme_more.Visible = m_ShowLink;
        m_oLabel.Text = sText;


        if (OwnerForm != null)
                {
                    this.ResizeForm();
                    return ShowDialog(OwnerForm);
                    
                }
			else
            {
                ResizeForm();
                return ShowDialog();
            }
				
		}

       

		// A variant with desired overloads to control caption
		// Very useful
		public DialogResult ShowMessageBox (String sText, String sCaption)
		{
			m_sCaption = sCaption;
			return ShowMessageBox(sText);
		}

		// A variant with desired overloads to control Caption and Default Button
		public DialogResult ShowMessageBox (String sText, String sCaption, MessageBoxDefaultButton oMessageBoxDefaultButton)
		{
			m_sCaption = sCaption;
			m_bDefaultButtonSet=true;
			m_oMessageBoxDefaultButton = oMessageBoxDefaultButton;
			return ShowMessageBox(sText);
		}

		// A variant with desired overloads to control Caption,Default Button and Message Box Options
		public DialogResult ShowMessageBox (String sText, String sCaption, MessageBoxDefaultButton oMessageBoxDefaultButton, MessageBoxOptions oMessageBoxDefaultOptions)
		{
			m_sCaption = sCaption;
			m_bDefaultButtonSet=true;
			m_oMessageBoxDefaultButton = oMessageBoxDefaultButton;
			m_bMessageBoxDefaultOptionsSet=true;
			m_oMessageBoxDefaultOptions = oMessageBoxDefaultOptions;
			return ShowMessageBox(sText);
		}

        // A variant with desired overloads to control Caption,Default Button and Message Box Options along with the link and checkbox
        // And this is the last overload for Show MessageBox function
        public DialogResult ShowMessageBox(String sText, String sCaption, MessageBoxDefaultButton oMessageBoxDefaultButton, MessageBoxOptions oMessageBoxDefaultOptions, bool showLinkLabel, bool showCheckBox)
        {
            m_sCaption = sCaption;
            m_bDefaultButtonSet = true;
            m_oMessageBoxDefaultButton = oMessageBoxDefaultButton;
            m_bMessageBoxDefaultOptionsSet = true;
            m_oMessageBoxDefaultOptions = oMessageBoxDefaultOptions;
            m_ShowLink = showLinkLabel;
            chkShowOnce.Visible = showCheckBox;
            return ShowMessageBox(sText);
        }

       

        public static System.Windows.Forms.DialogResult Show(String sText, bool bShowLink = true)
        {
            m_ShowLink = bShowLink;
            // Each static Show builds a new form, so caption, icon and default button never carry
            // over between calls. Only the static fields do.
            CMessageBoxExtended oMessageBox = new CMessageBoxExtended();
            oMessageBox.ChoseButtons(System.Windows.Forms.MessageBoxButtons.OK);
            oMessageBox.WindowPointer = null;
            return oMessageBox.ShowMessageBox(sText);
        }

        // A variant with desired overloads to control caption
        // Very useful
        public static System.Windows.Forms.DialogResult Show(String sText, String sCaption, bool bShowLink = true)
        {
            m_ShowLink = bShowLink;
            CMessageBoxExtended oMessageBox = new CMessageBoxExtended();
			oMessageBox.ChoseButtons(System.Windows.Forms.MessageBoxButtons.OK);
			oMessageBox.WindowPointer = null;
			return oMessageBox.ShowMessageBox(sText,sCaption);
        }
        public static System.Windows.Forms.DialogResult Show(String sText, String sCaption, System.Windows.Forms.MessageBoxButtons oButtons, bool bShowLink = true)
        {
            m_ShowLink = bShowLink;
            CMessageBoxExtended oMessageBox = new CMessageBoxExtended();
			oMessageBox.ChoseButtons(oButtons);
			oMessageBox.WindowPointer = null;
			return oMessageBox.ShowMessageBox(sText,sCaption);
        }
        public static System.Windows.Forms.DialogResult Show(String sText, String sCaption, System.Windows.Forms.MessageBoxButtons oButtons, System.Windows.Forms.MessageBoxIcon oIcon, bool bShowLink = true) 
		{
            m_ShowLink = bShowLink;
            CMessageBoxExtended oMessageBox = new CMessageBoxExtended();
			oMessageBox.m_oMessageBoxIcon = oIcon;
			oMessageBox.ChoseButtons(oButtons);
			oMessageBox.WindowPointer = null;
			return oMessageBox.ShowMessageBox(sText,sCaption);
        }
        public static System.Windows.Forms.DialogResult Show(String sText, String sCaption, System.Windows.Forms.MessageBoxButtons oButtons, System.Windows.Forms.MessageBoxIcon oIcon, System.Windows.Forms.MessageBoxDefaultButton oMessageBoxDefaultButton, bool bShowLink = true) 
		{
            m_ShowLink = bShowLink;
            CMessageBoxExtended oMessageBox = new CMessageBoxExtended();
			oMessageBox.m_oMessageBoxIcon = oIcon;
			oMessageBox.ChoseButtons(oButtons);
			oMessageBox.WindowPointer = null;
			return oMessageBox.ShowMessageBox(sText,sCaption,oMessageBoxDefaultButton);
        }

        public static System.Windows.Forms.DialogResult Show(String sText, String sCaption, System.Windows.Forms.MessageBoxButtons oButtons, System.Windows.Forms.MessageBoxIcon oIcon, System.Windows.Forms.MessageBoxDefaultButton oMessageBoxDefaultButton, System.Windows.Forms.MessageBoxOptions oMessageBoxDefaultOptions, bool bShowLink = true) 
		{
            m_ShowLink = bShowLink;
            CMessageBoxExtended oMessageBox = new CMessageBoxExtended();
			oMessageBox.m_oMessageBoxIcon = oIcon;
			oMessageBox.ChoseButtons(oButtons);
			oMessageBox.WindowPointer = null;
			return oMessageBox.ShowMessageBox(sText,sCaption,oMessageBoxDefaultButton,oMessageBoxDefaultOptions); //VIP:Return to main function to get accurate result
        }
		#endregion
		#region EventHandlers
		private void CMessageBoxExtended_Load(object sender, System.EventArgs e) {}
        
        //ResizeForm Handlers to take care of nullable StringValue and setting the UI Properties
		private void ResizeForm() 
		{
           
            //Use this this event handler to resize the form


            //if m_sCaption is null then trim chokes
            try
            {
                // A null caption makes Trim throw. The catch turns it into an empty caption, and
                // the entry assembly name is then used as the title.
                m_sCaption = m_sCaption.Trim();
            }
            catch (Exception oEx)
            {
                m_sCaption = "";
            }
            if (m_sCaption != "")
            {
                this.Text=m_sCaption;
            }
            else
				this.Text=Assembly.GetEntryAssembly().GetName().Name;

            //Let's take care of how we are gonna size this UI so its neat and clean (but :(:(  no longer transparent to customers)

			
			//Let's ReSize The Form based on the amount of text provided at runtime.
			ReSizeFormBasedOnText();
			

			//Let's now Take Care of the Icon and Discharge it in our queue:)
			ChoseIcon();

       
            //Let's Take Care of the Default Button Selection. 

			if (m_bDefaultButtonSet==true)
			{
				// This block relies on the Enabled flags set in ReSizeFormBasedOnText, so it must
				// run after the resize. With buttons laid out right to left, Button1 means the
				// leftmost visible button, Button2 the next one along, and Button3 the rightmost,
				// m_oCmdButton1.
				switch(m_oMessageBoxDefaultButton)
				{
					case MessageBoxDefaultButton.Button1: 
		
						//The controls are arranged from right to left i mean 
						//you see button 3 if you have a 3 button layout, button 2 for 2 buttons and button 1 for one button only layout
						//Lets get hold of button 3 if it is avialable:)
						if (m_oCmdButton3.Enabled==true)
						{
							m_oCmdButton3.TabIndex=0;
							m_oCmdButton2.TabIndex=1;
							m_oCmdButton1.TabIndex=2;
							AcceptButton=m_oCmdButton3;
							m_oCmdButton3.Focus();//Need to take care of Focus as well or this will be useless
						}
						else if (m_oCmdButton2.Enabled==true) //Let's take care of button 2
						{
							m_oCmdButton2.TabIndex=0;
							m_oCmdButton1.TabIndex=1;
							AcceptButton=m_oCmdButton2;
							m_oCmdButton2.Focus();//Need to take care of Focus as well or this will be useless
						}
						else if (m_oCmdButton1.Enabled==true) //Ahh (party:)) if control is here then this might be a one button message box only. 
						{
							m_oCmdButton1.TabIndex=0;
		
							AcceptButton=m_oCmdButton1;
							m_oCmdButton1.Focus();//Need to take care of Focus as well or this will be useless
						}
						else
						{
							//Miracle has happened.. No button is enabled and no button is visible. Nevermind...
						}
                        
						break;
					
					case MessageBoxDefaultButton.Button2: 
		
						//The controls are arranged from right to left i mean 
						//you see button 3 if you have a 3 button layout, button 2 for 2 buttons and button 1 for one button only layout
						//Lets get hold of button 3 if it is avialable:)
						if (m_oCmdButton3.Enabled==true)
						{
							m_oCmdButton3.TabIndex=2;
							m_oCmdButton2.TabIndex=0;
							m_oCmdButton1.TabIndex=1;
							AcceptButton=m_oCmdButton2;
							m_oCmdButton2.Focus();//Need to take care of Focus as well or this will be useless
						}
						else if (m_oCmdButton2.Enabled==true) //Let's take care of button 2
						{
							//Ok , We are on business now. Let's get hold of button 2
							m_oCmdButton2.TabIndex=1;
							// In a two button layout the second from the left is m_oCmdButton1, so
							// it takes the first tab stop and Enter.
							m_oCmdButton1.TabIndex=0;
							AcceptButton=m_oCmdButton1;
							m_oCmdButton1.Focus();//Need to take care of Focus as well or this will be useless
						}
						break;
					
					case MessageBoxDefaultButton.Button3: 
		
		
						// Button 1 is the rightmost button, so it is the default here whatever the
						// layout.
						AcceptButton=m_oCmdButton1; //No matter what you se button 1 will be the accept button
						m_oCmdButton1.TabIndex=0;
						m_oCmdButton1.Focus();

						//So lets make the button visible and enabled, because user has chosen the 3rd button as Default button
						//Lets get hold of button 3 if it is avialable:)
						if (m_oCmdButton3.Enabled==true)
						{
							m_oCmdButton3.TabIndex=1;
			
							if (m_oCmdButton2.Enabled==true) //Ok! we are treading on the safe :)
							{
								m_oCmdButton2.TabIndex=2;
				
							}
						}
						else if (m_oCmdButton2.Enabled==true) //Let's take care of button 2
						{
							m_oCmdButton2.TabIndex=1;
						}
						break;
					
					default:
						//Ahh..its a default
						break;
				}

			}

            else //Let's take care of the Default Button when it is not set. :(:()
            {
                // With no default requested, focus goes to the leftmost visible button and tab
                // order runs from left to right. AcceptButton is set here only when button 1 is
                // the one taking focus.
                int iTabIndex = 0;
                bool bFocusHasBeenSet = false;
                if (m_oCmdButton3.Enabled == true)
                {
                    //User has chosen the 3rd button as Default button
                    //Lets get hold of button 3 if it is avialable:)
                    m_oCmdButton3.TabIndex=iTabIndex;
                    m_oCmdButton3.Focus();
                    bFocusHasBeenSet = true;
                    iTabIndex = iTabIndex + 1;
                }
                
                if (m_oCmdButton2.Enabled == true) //Let's take care of button 2
                {
                        m_oCmdButton2.TabIndex=iTabIndex;
                        if (!bFocusHasBeenSet)
                        {
                            m_oCmdButton2.Focus();
                            bFocusHasBeenSet = true;
                        }
                        iTabIndex = iTabIndex + 1;
                }
                
                if (m_oCmdButton1.Enabled == true) 
                {
                    m_oCmdButton1.TabIndex=iTabIndex;   
                            
                    if (!bFocusHasBeenSet)
                    {
                        AcceptButton=m_oCmdButton1;
                        m_oCmdButton1.Focus();
                        bFocusHasBeenSet = true;
                    }
                    iTabIndex = iTabIndex + 1;

                }
            }


            // With a single button, Enter and Escape both select it. Otherwise the cancel button
            // is whichever slot holds Cancel; a YesNo layout has none.
            if (m_oCmdButton1.Enabled && !m_oCmdButton2.Enabled && !m_oCmdButton3.Enabled)
            {
                CancelButton = m_oCmdButton1;
                AcceptButton = m_oCmdButton1;
            }
            else
            {
                if (m_oButton1Type == System.Windows.Forms.DialogResult.Cancel)
                    CancelButton = m_oCmdButton1;
                else if (m_oButton2Type == System.Windows.Forms.DialogResult.Cancel)
                    CancelButton = m_oCmdButton2;
                else if (m_oButton3Type == System.Windows.Forms.DialogResult.Cancel)
                    CancelButton = m_oCmdButton3;
            }


			if (m_bMessageBoxDefaultOptionsSet==true)
			{
				// Only an exact RightAlign or RtlReading value is handled; a combined flags value
				// matches neither case.
				switch(m_oMessageBoxDefaultOptions)
				{
					case MessageBoxOptions.RightAlign:
						m_oLabel.TextAlign=System.Drawing.ContentAlignment.TopRight;
						break;
					
					case MessageBoxOptions.RtlReading:
						m_oLabel.RightToLeft=System.Windows.Forms.RightToLeft.Yes;
						break;

				}

			}

			//Let's set to owner
			if(OwnerForm != null) //Since user might miss to set the Owner property
			{
				// The owner is disabled while the dialog is up and is enabled again in
				// CMessageBoxExtended_Closing.
				m_oOwner=OwnerForm; //Let's save the pointer to this form
				m_oOwner.Enabled=false; //Let's disable the owner until we finish our job
				// Clearing the static field keeps a later message box from picking up the same
				// owner.
				OwnerForm = null; //Kill the owner form
			}

			//Let's finally adjust the form position
			if (m_oIWin32Window==null) this.CenterToScreen(); //Nearly Centre
			else this.CenterToParent();

			Refresh(); //Finally optimize the UI

				
       
        }

		private void CMessageBoxExtended_Closing(object sender, System.ComponentModel.CancelEventArgs e) 
		{
			// Runs on every close path, so the owner disabled in ResizeForm is always re-enabled.
			if(m_oOwner!=null) 
			{
				m_oOwner.Enabled=true;
				m_oOwner=null;
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Escape is consumed here, before the form's own CancelButton handling, so in every
			// layout it closes the dialog directly.
			if (keyData==Keys.Escape)
			{
				Close();
			} else return base.ProcessCmdKey(ref msg, keyData);

			return true;
		}
		#endregion

        private void link_tellme_more_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The help page opens only when this check returns true. Otherwise a localized notice
            // is shown through a separate message box.
            if (RalsaRa.NetworkTest.CheckInternetavailability())
            {
                Process.Start("http://support.example/kb37816");
            }

            else
            {
                m_oResourceManger = CResourceManger.GetInstance();
                RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString("From25_IDS_NETWORK_NOT_AVAILABLE"), "RAMV", MessageBoxButtons.OK, MessageBoxIcon.Information);

               
            }
        }

        private void chkShowOnce_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowOnce.Checked)
                m_DontShowMeStatus = true;
            else
                m_DontShowMeStatus = false;
        }

       

	}

}
