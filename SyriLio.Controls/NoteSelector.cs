/*
 * Lets the user pick a note as a key and an octave. The keys come from a drop-down filled by
 * DB.GetKeys, and the octave from an up-down limited to 1..8 with a default of 4. Note, Key and
 * Octave read the child controls on every call instead of storing a value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyriLio.Core;
using Skybound.VisualStyles;

namespace SyriLio.Controls {
    public class NoteSelector : System.Windows.Forms.UserControl {
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.ComboBox cmbKey;
        private System.Windows.Forms.NumericUpDown udOctave;
        private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
        private bool showOctave=true;

		public bool ShowOctave
		{
			get{ return showOctave;}
			set	{showOctave=value;}
		}

		public Note Note
		{
			get {
				// The selected item's text must match a Key name, or Enum.Parse throws. An item is
				// always selected at first, because the constructor sets index 0.
				string key = cmbKey.SelectedItem.ToString();
				Key k = (Key)Enum.Parse(typeof(Key), key);
				int octave = Convert.ToInt32(udOctave.Value);

				return new Note(k, octave);
				
			}
		}

        public NoteSelector()  {
            //required for Windows.Forms.ux support
            InitializeComponent();

            cmbKey.DataSource =DB.GetKeys();
            cmbKey.ValueMember = "Value";
            cmbKey.DisplayMember = "Display";
            cmbKey.SelectedIndex = 0;
            
        }

         
        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing) {
            if(disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.cmbKey = new System.Windows.Forms.ComboBox();
            this.udOctave = new System.Windows.Forms.NumericUpDown();
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            ((System.ComponentModel.ISupportInitialize)(this.udOctave)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbKey
            // 
            this.cmbKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKey.Location = new System.Drawing.Point(0, 0);
            this.cmbKey.MaxDropDownItems = 20;
            this.cmbKey.Name = "cmbKey";
            this.cmbKey.Size = new System.Drawing.Size(40, 21);
            this.cmbKey.TabIndex = 0;
            // 
            // udOctave
            // 
            this.udOctave.Location = new System.Drawing.Point(41, 0);
            this.udOctave.Maximum = new decimal(new int[] {
                                                              8,
                                                              0,
                                                              0,
                                                              0});
            this.udOctave.Minimum = new decimal(new int[] {
                                                              1,
                                                              0,
                                                              0,
                                                              0});
            this.udOctave.Name = "udOctave";
            this.udOctave.Size = new System.Drawing.Size(40, 20);
            this.udOctave.TabIndex = 1;
            this.udOctave.Value = new decimal(new int[] {
                                                            4,
                                                            0,
                                                            0,
                                                            0});
            // 
            // visualStyleProvider1
            // 
            this.visualStyleProvider1.SetVisualStyleSupport(this.udOctave, true);
            // 
            // NoteSelector
            // 
            this.Controls.Add(this.udOctave);
            this.Controls.Add(this.cmbKey);
            this.Name = "NoteSelector";
            this.Size = new System.Drawing.Size(81, 22);
            this.visualStyleProvider1.SetVisualStyleSupport(this, true);
            this.Load += new System.EventHandler(this.NoteSelector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.udOctave)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// ShowOctave is applied only here. It must be set before the control loads, and later
		/// changes don't show or hide the octave box.
		/// </summary>
		private void NoteSelector_Load(object sender, System.EventArgs e)
		{
			udOctave.Visible=ShowOctave;
		}
        
        public override string ToString() {
            // Returns the displayed key text followed directly by the octave number, with no
            // separator.
            return this.cmbKey.Text + this.udOctave.Value;
        }

		public Key Key
		{
			get {
				string key = cmbKey.SelectedItem.ToString();
				Key k = (Key)Enum.Parse(typeof(Key), key);
				return k;
			}
		}

		public int Octave
		{
			// The up-down's Minimum and Maximum keep this between 1 and 8.
			get{ return Convert.ToInt32(udOctave.Value);}
		}
    }
}
