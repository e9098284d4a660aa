using System.Drawing;
using System.Windows.Forms;
using RAMV.DataStorage;

namespace RAMV
{
	/// <summary>
	/// Summary description for CBaseDataViewDialog.
	/// </summary>
	public class CBaseDataViewDialog : Form
	{

		/// <summary>
		/// Base form for record dialogs; derived classes override the virtual members to supply
		/// data, screen text and access rules.
		/// </summary>
		private System.ComponentModel.Container components = null;
		protected COperatorData	m_oLoggedInOperatorData;
		private bool m_bIsNew;
		/// <summary>
		/// Flags are exposed only through the virtual properties, so derived dialogs can override
		/// the storage.
		/// </summary>
		private bool m_bIsNewTemplate;
		/// <summary>
		/// Editing is allowed by default until a caller sets EditAllowed to false.
		/// </summary>
		private bool m_bEditAllowed = true;

		#region Constructors
		/// <summary>
		/// Class constructor
		/// </summary>
		public CBaseDataViewDialog()
		{			
			InitializeComponent();
		}
		#endregion

		#region Public Function Implementations

		/// <summary>
		/// free all resource
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}			
			base.Dispose( disposing );
		}

		/// <summary>
		/// required method used to initialize the internal variable which is needed for control creation
		/// </summary>
		private void InitializeComponent()
		{
				this.AutoScaleBaseSize = new Size(5, 13);
				this.ClientSize = new Size(200, 117);
				this.FormBorderStyle = FormBorderStyle.FixedSingle;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "BaseDialog";
				this.StartPosition = FormStartPosition.CenterParent;
				this.Text = "Template";

		}
		#endregion

		#region Public Functions
		/// <summary>
		/// virtual Allowdataedit to get or set the AllowDataEdit property
		/// </summary>
		public virtual bool AllowDataEdit
		{
			get
			{
				// The base returns false and ignores sets; a derived dialog that supports editing
				// must override both accessors.
				return false;
			}
			set
			{
			}
		}
		/// <summary>
		///  virtual Data to get or set the Data property
		/// </summary>
		virtual public object Data
		{
			get
			{
				// The base holds no record: the getter always returns null and the setter discards
				// the value.
				return null;
			}

			set
			{
			}
		}
		/// <summary>
		/// Property member to set m_oLoggedInOperatorData
		/// </summary>
		public virtual COperatorData OperatorData
		{
			// Write-only; derived dialogs read the operator through m_oLoggedInOperatorData.
			set
			{
				m_oLoggedInOperatorData = value;
			}
		}
		/// <summary>
		/// virtual DisplayDialog member to display the dialog
		/// </summary>
		public virtual void DisplayDialog()
		{
		}
		/// <summary>
		///  virtual DestroyDialog member to destroy the dialog
		/// </summary>
		public virtual void DestroyDialog()
		{
		}
		#endregion

		#region Private Functions

		/// <summary>
		///  virtual InitalizeScreenText member to Initalize Screen Text
		/// </summary>
		virtual protected void InitalizeScreenText()
		{
		}
		/// <summary>
		///  virtual PopulateScreenWithData member to populate Screen With data
		/// </summary>	
		virtual protected void PopulateScreenWithData()
		{
		}
		/// <summary>
		///  virtual UpdateScreenAccess member to update screen access
		/// </summary>
		virtual protected void UpdateScreenAccess()
		{
		}
		/// <summary>
		///  virtual EditAllowed member to get or set the edit allowed property
		/// </summary>
		public virtual bool EditAllowed
		{
			get
			{
				return m_bEditAllowed;
			}

			set
			{
				m_bEditAllowed = value;
			}
		}
		/// <summary>
		///  virtual IsNew member to get or set the isnew property
		/// </summary>
		public virtual bool IsNew 
		{
			get
			{
				return m_bIsNew;
			}

			set
			{
				m_bIsNew = value;
			}
		}
		/// <summary>
		///  virtual IsNewTemplate member to get or set the new template property
		/// </summary>
		public virtual bool IsNewTemplate 
		{
			get
			{
				return m_bIsNewTemplate;
			}

			set
			{
				 m_bIsNewTemplate = value;
			}
		}
		#endregion
		
	}
}
