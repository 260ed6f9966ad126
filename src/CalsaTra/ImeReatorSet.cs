/*
 * Shows a fixed-size dialog with three drop-downs of installed keyboard layout names and two text
 * boxes. Each change is saved at once into the "ImeReatorSet" section of SessionState.IniSettings,
 * under a separate key for each control. The constructor does not load saved values, so the
 * controls open at the designer defaults.
 */
using System;
using System.Windows.Forms;

namespace CalsaTra
{
    public class ImeReatorSet : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel pnImePluginMenu;
        private Label lbMenuImeLbl;
        private ComboBox cbMenuImeLang;
        private GroupBox gpAtributes;
        private Panel pnAttrLang;
        private ComboBox cbMenuAtrLang;
        private Label lbAttrLangLbl;
        private Panel pnAttrReferenceName;
        private TextBox edMenuAttrRefName;
        private Label lbAttrReferenceNameLbl;
        private GroupBox gpComand;
        private Panel pnComandName;
        private Label lbMenuComandNameLbl;
        private ComboBox cbMenuComandLang;
        private Panel pnComandLang;
        private Label lbMenuComandLangLbl;
        private TextBox edMenuComandName;

        /// <summary>
        /// Selecting a layout here fires the IME handler, which writes to IniSettings, so
        /// IniSettings must be assigned before this form is constructed.
        /// </summary>
        public ImeReatorSet()
        {
            InitializeComponent();

            // The three language lists get the same installed layout names in the same order.
            InputLanguageCollection vKeyboardLayoutNameList = InputLanguage.InstalledInputLanguages;
            // With no installed languages the lists stay empty and nothing is written.
            if (vKeyboardLayoutNameList.Count > 0)
            {
                for (int i = 0; i < vKeyboardLayoutNameList.Count; i++)
                {
                    cbMenuImeLang.Items.Add(vKeyboardLayoutNameList[i].LayoutName);
                    cbMenuAtrLang.Items.Add(vKeyboardLayoutNameList[i].LayoutName);
                    cbMenuComandLang.Items.Add(vKeyboardLayoutNameList[i].LayoutName);
                }
                cbMenuImeLang.SelectedIndex = 0;
                if (vKeyboardLayoutNameList.Count > 1)
                {
                    // With layouts A and B installed, MenuImeLang is written twice, first A then
                    // B. The other two lists stay unselected and write nothing until the user
                    // picks.
                    cbMenuImeLang.SelectedIndex = 1;
                }
            }
        }

        private void cbMenuImeLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            AppState.SessionState.IniSettings.WriteString("ImeReatorSet", "MenuImeLang", cbMenuImeLang.Text);
        }

        /// <summary>
        /// TextChanged fires on every edit, so typing "abc" writes the key three times, ending with
        /// "abc".
        /// </summary>
        private void edMenuAttrRefName_TextChanged(object sender, EventArgs e)
        {
            AppState.SessionState.IniSettings.WriteString("ImeReatorSet", "MenuAttrRefName", edMenuAttrRefName.Text);
        }

        private void cbMenuAtrLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            AppState.SessionState.IniSettings.WriteString("ImeReatorSet", "MenuAtrLang", cbMenuAtrLang.Text);
        }

        private void cbMenuComandLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            AppState.SessionState.IniSettings.WriteString("ImeReatorSet", "MenuCommandLang", cbMenuComandLang.Text);
        }

        private void edMenuComandName_TextChanged(object sender, EventArgs e)
        {
            AppState.SessionState.IniSettings.WriteString("ImeReatorSet", "MenuCommandName", edMenuComandName.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Handlers are attached after each default Text is set, so the "*-AR-*" defaults are not
        /// written during setup. Controls added later dock first, leaving pnImePluginMenu at the
        /// top, then gpAtributes, with gpComand filling the rest.
        /// </summary>
        private void InitializeComponent()
        {

            this.pnImePluginMenu = new System.Windows.Forms.Panel();
            this.lbMenuImeLbl = new System.Windows.Forms.Label();
            this.cbMenuImeLang = new System.Windows.Forms.ComboBox();
            this.gpAtributes = new System.Windows.Forms.GroupBox();
            this.pnAttrReferenceName = new System.Windows.Forms.Panel();
            this.lbAttrLangLbl = new System.Windows.Forms.Label();
            this.pnAttrLang = new System.Windows.Forms.Panel();
            this.lbAttrReferenceNameLbl = new System.Windows.Forms.Label();
            this.edMenuAttrRefName = new System.Windows.Forms.TextBox();
            this.gpComand = new System.Windows.Forms.GroupBox();
            this.pnComandLang = new System.Windows.Forms.Panel();
            this.lbMenuComandLangLbl = new System.Windows.Forms.Label();
            this.edMenuComandName = new System.Windows.Forms.TextBox();
            this.pnComandName = new System.Windows.Forms.Panel();
            this.cbMenuComandLang = new System.Windows.Forms.ComboBox();
            this.lbMenuComandNameLbl = new System.Windows.Forms.Label();
            this.cbMenuAtrLang = new System.Windows.Forms.ComboBox();
            this.pnImePluginMenu.SuspendLayout();
            this.gpAtributes.SuspendLayout();
            this.pnAttrReferenceName.SuspendLayout();
            this.pnAttrLang.SuspendLayout();
            this.gpComand.SuspendLayout();
            this.pnComandLang.SuspendLayout();
            this.pnComandName.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnImePluginMenu
            // 
            this.pnImePluginMenu.Controls.Add(this.lbMenuImeLbl);
            this.pnImePluginMenu.Controls.Add(this.cbMenuImeLang);
            this.pnImePluginMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnImePluginMenu.Location = new System.Drawing.Point(2, 2);
            this.pnImePluginMenu.Name = "pnImePluginMenu";
            this.pnImePluginMenu.Padding = new System.Windows.Forms.Padding(4);
            this.pnImePluginMenu.Size = new System.Drawing.Size(350, 28);
            this.pnImePluginMenu.TabIndex = 0;
            // 
            // lbMenuImeLbl
            // 
            this.lbMenuImeLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMenuImeLbl.Location = new System.Drawing.Point(4, 4);
            this.lbMenuImeLbl.Name = "lbMenuImeLbl";
            this.lbMenuImeLbl.Size = new System.Drawing.Size(102, 20);
            this.lbMenuImeLbl.TabIndex = 0;
            this.lbMenuImeLbl.Text = "Menu";
            this.lbMenuImeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbMenuImeLang
            // 
            this.cbMenuImeLang.Dock = System.Windows.Forms.DockStyle.Right;
            this.cbMenuImeLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMenuImeLang.FormattingEnabled = true;
            this.cbMenuImeLang.Location = new System.Drawing.Point(106, 4);
            this.cbMenuImeLang.Name = "cbMenuImeLang";
            this.cbMenuImeLang.Size = new System.Drawing.Size(240, 20);
            this.cbMenuImeLang.TabIndex = 1;
            this.cbMenuImeLang.SelectedIndexChanged += new System.EventHandler(this.cbMenuImeLang_SelectedIndexChanged);
            // 
            // gpAtributes
            // 
            this.gpAtributes.Controls.Add(this.pnAttrLang);
            this.gpAtributes.Controls.Add(this.pnAttrReferenceName);
            this.gpAtributes.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpAtributes.Location = new System.Drawing.Point(2, 30);
            this.gpAtributes.Name = "gpAtributes";
            this.gpAtributes.Size = new System.Drawing.Size(350, 77);
            this.gpAtributes.TabIndex = 2;
            this.gpAtributes.TabStop = false;
            this.gpAtributes.Text = "Attributos";
            // 
            // pnAttrReferenceName
            // 
            this.pnAttrReferenceName.Controls.Add(this.lbAttrReferenceNameLbl);
            this.pnAttrReferenceName.Controls.Add(this.edMenuAttrRefName);
            this.pnAttrReferenceName.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnAttrReferenceName.Location = new System.Drawing.Point(3, 17);
            this.pnAttrReferenceName.Name = "pnAttrReferenceName";
            this.pnAttrReferenceName.Padding = new System.Windows.Forms.Padding(4);
            this.pnAttrReferenceName.Size = new System.Drawing.Size(344, 29);
            this.pnAttrReferenceName.TabIndex = 5;
            // 
            // lbAttrLangLbl
            // 
            this.lbAttrLangLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAttrLangLbl.Location = new System.Drawing.Point(4, 4);
            this.lbAttrLangLbl.Name = "lbAttrLangLbl";
            this.lbAttrLangLbl.Size = new System.Drawing.Size(96, 20);
            this.lbAttrLangLbl.TabIndex = 1;
            this.lbAttrLangLbl.Text = "Idioma iTEXT";
            this.lbAttrLangLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnAttrLang
            // 
            this.pnAttrLang.Controls.Add(this.lbAttrLangLbl);
            this.pnAttrLang.Controls.Add(this.cbMenuAtrLang);
            this.pnAttrLang.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnAttrLang.Location = new System.Drawing.Point(3, 46);
            this.pnAttrLang.Name = "pnAttrLang";
            this.pnAttrLang.Padding = new System.Windows.Forms.Padding(4);
            this.pnAttrLang.Size = new System.Drawing.Size(344, 28);
            this.pnAttrLang.TabIndex = 6;
            // 
            // lbAttrReferenceNameLbl
            // 
            this.lbAttrReferenceNameLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAttrReferenceNameLbl.Location = new System.Drawing.Point(4, 4);
            this.lbAttrReferenceNameLbl.Name = "lbAttrReferenceNameLbl";
            this.lbAttrReferenceNameLbl.Size = new System.Drawing.Size(96, 21);
            this.lbAttrReferenceNameLbl.TabIndex = 1;
            this.lbAttrReferenceNameLbl.Text = "Atributo";
            this.lbAttrReferenceNameLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edMenuAttrRefName
            // 
            this.edMenuAttrRefName.Dock = System.Windows.Forms.DockStyle.Right;
            this.edMenuAttrRefName.Location = new System.Drawing.Point(100, 4);
            this.edMenuAttrRefName.Name = "edMenuAttrRefName";
            this.edMenuAttrRefName.Size = new System.Drawing.Size(240, 21);
            this.edMenuAttrRefName.TabIndex = 0;
            this.edMenuAttrRefName.Text = "*-AR-*";
            this.edMenuAttrRefName.TextChanged += new System.EventHandler(this.edMenuAttrRefName_TextChanged);
            // 
            // gpComand
            // 
            this.gpComand.Controls.Add(this.pnComandLang);
            this.gpComand.Controls.Add(this.pnComandName);
            this.gpComand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpComand.Location = new System.Drawing.Point(2, 107);
            this.gpComand.Name = "gpComand";
            this.gpComand.Size = new System.Drawing.Size(350, 77);
            this.gpComand.TabIndex = 3;
            this.gpComand.TabStop = false;
            this.gpComand.Text = "Comando";
            // 
            // pnComandLang
            // 
            this.pnComandLang.Controls.Add(this.lbMenuComandLangLbl);
            this.pnComandLang.Controls.Add(this.cbMenuComandLang);
            this.pnComandLang.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnComandLang.Location = new System.Drawing.Point(3, 46);
            this.pnComandLang.Name = "pnComandLang";
            this.pnComandLang.Padding = new System.Windows.Forms.Padding(4);
            this.pnComandLang.Size = new System.Drawing.Size(344, 28);
            this.pnComandLang.TabIndex = 6;
            // 
            // lbMenuComandLangLbl
            // 
            this.lbMenuComandLangLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMenuComandLangLbl.Location = new System.Drawing.Point(4, 4);
            this.lbMenuComandLangLbl.Name = "lbMenuComandLangLbl";
            this.lbMenuComandLangLbl.Size = new System.Drawing.Size(96, 20);
            this.lbMenuComandLangLbl.TabIndex = 1;
            this.lbMenuComandLangLbl.Text = "Idioma iTEXT";
            this.lbMenuComandLangLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edMenuComandName
            // 
            this.edMenuComandName.Dock = System.Windows.Forms.DockStyle.Right;
            this.edMenuComandName.Location = new System.Drawing.Point(100, 4);
            this.edMenuComandName.Name = "edMenuComandName";
            this.edMenuComandName.Size = new System.Drawing.Size(240, 21);
            this.edMenuComandName.TabIndex = 0;
            this.edMenuComandName.Text = "*-AR-*";
            this.edMenuComandName.TextChanged += new System.EventHandler(this.edMenuComandName_TextChanged);
            // 
            // pnComandName
            // 
            this.pnComandName.Controls.Add(this.lbMenuComandNameLbl);
            this.pnComandName.Controls.Add(this.edMenuComandName);
            this.pnComandName.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnComandName.Location = new System.Drawing.Point(3, 17);
            this.pnComandName.Name = "pnComandName";
            this.pnComandName.Padding = new System.Windows.Forms.Padding(4);
            this.pnComandName.Size = new System.Drawing.Size(344, 29);
            this.pnComandName.TabIndex = 5;
            // 
            // cbMenuComandLang
            // 
            this.cbMenuComandLang.Dock = System.Windows.Forms.DockStyle.Right;
            this.cbMenuComandLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMenuComandLang.FormattingEnabled = true;
            this.cbMenuComandLang.Location = new System.Drawing.Point(100, 4);
            this.cbMenuComandLang.Name = "cbMenuComandLang";
            this.cbMenuComandLang.Size = new System.Drawing.Size(240, 20);
            this.cbMenuComandLang.TabIndex = 1;
            this.cbMenuComandLang.SelectedIndexChanged += new System.EventHandler(this.cbMenuComandLang_SelectedIndexChanged);
            // 
            // lbMenuComandNameLbl
            // 
            this.lbMenuComandNameLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMenuComandNameLbl.Location = new System.Drawing.Point(4, 4);
            this.lbMenuComandNameLbl.Name = "lbMenuComandNameLbl";
            this.lbMenuComandNameLbl.Size = new System.Drawing.Size(96, 21);
            this.lbMenuComandNameLbl.TabIndex = 1;
            this.lbMenuComandNameLbl.Text = "Atributo";
            this.lbMenuComandNameLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbMenuAtrLang
            // 
            this.cbMenuAtrLang.Dock = System.Windows.Forms.DockStyle.Right;
            this.cbMenuAtrLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMenuAtrLang.FormattingEnabled = true;
            this.cbMenuAtrLang.Location = new System.Drawing.Point(100, 4);
            this.cbMenuAtrLang.Name = "cbMenuAtrLang";
            this.cbMenuAtrLang.Size = new System.Drawing.Size(240, 20);
            this.cbMenuAtrLang.TabIndex = 1;
            this.cbMenuAtrLang.SelectedIndexChanged += new System.EventHandler(this.cbMenuAtrLang_SelectedIndexChanged);
            // 
            // ImeReatorSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 186);
            this.Controls.Add(this.gpComand);
            this.Controls.Add(this.gpAtributes);
            this.Controls.Add(this.pnImePluginMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImeReatorSet";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Text = "ImeReator Set v5.1.14";
            this.pnImePluginMenu.ResumeLayout(false);
            this.gpAtributes.ResumeLayout(false);
            this.pnAttrReferenceName.ResumeLayout(false);
            this.pnAttrReferenceName.PerformLayout();
            this.pnAttrLang.ResumeLayout(false);
            this.gpComand.ResumeLayout(false);
            this.pnComandLang.ResumeLayout(false);
            this.pnComandName.ResumeLayout(false);
            this.pnComandName.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
