namespace Konektor.PrestaShop
{
    partial class Logowanie
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składnika

        /// <summary> 
        /// Metoda wymagana dla obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Logowanie));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PanelStatus_obsp = new System.Windows.Forms.Panel();
            this.lbStatus_obsp = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btPolacz_obsp = new System.Windows.Forms.Button();
            this.tbBazaDanych_obsp = new MaterialSkin.Controls.MaterialSingleLineTextField();
            this.tbHaslo_obsp = new MaterialSkin.Controls.MaterialSingleLineTextField();
            this.cbSave_obsp = new MaterialSkin.Controls.MaterialCheckBox();
            this.tbSerwer_obsp = new MaterialSkin.Controls.MaterialSingleLineTextField();
            this.tbPort_obsp = new MaterialSkin.Controls.MaterialSingleLineTextField();
            this.tbUzytkownik_obsp = new MaterialSkin.Controls.MaterialSingleLineTextField();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.PanelStatus_presta = new System.Windows.Forms.Panel();
            this.lbStatus_presta = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btPolacz_presta = new System.Windows.Forms.Button();
            this.cbSave_presta = new MaterialSkin.Controls.MaterialCheckBox();
            this.tbAdres_presta = new MaterialSkin.Controls.MaterialSingleLineTextField();
            this.tbLogin_presta = new MaterialSkin.Controls.MaterialSingleLineTextField();
            this.tbHaslo_presta = new MaterialSkin.Controls.MaterialSingleLineTextField();
            this.cbShopType = new System.Windows.Forms.ComboBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.checkBox1 = new MaterialSkin.Controls.MaterialCheckBox();
            this.button2 = new System.Windows.Forms.Button();
            this.textBox4 = new MaterialSkin.Controls.MaterialSingleLineTextField();
            this.textBox5 = new MaterialSkin.Controls.MaterialSingleLineTextField();
            this.textBox6 = new MaterialSkin.Controls.MaterialSingleLineTextField();
            this.groupBox1.SuspendLayout();
            this.PanelStatus_obsp.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.PanelStatus_presta.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.PanelStatus_obsp);
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Location = new System.Drawing.Point(15, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(328, 494);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Logowanie do bazy danych";
            // 
            // PanelStatus_obsp
            // 
            this.PanelStatus_obsp.BackColor = System.Drawing.Color.Crimson;
            this.PanelStatus_obsp.Controls.Add(this.lbStatus_obsp);
            this.PanelStatus_obsp.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.PanelStatus_obsp.Location = new System.Drawing.Point(0, 462);
            this.PanelStatus_obsp.Name = "PanelStatus_obsp";
            this.PanelStatus_obsp.Size = new System.Drawing.Size(328, 32);
            this.PanelStatus_obsp.TabIndex = 10;
            // 
            // lbStatus_obsp
            // 
            this.lbStatus_obsp.AutoSize = true;
            this.lbStatus_obsp.Location = new System.Drawing.Point(123, 8);
            this.lbStatus_obsp.Name = "lbStatus_obsp";
            this.lbStatus_obsp.Size = new System.Drawing.Size(106, 17);
            this.lbStatus_obsp.TabIndex = 2;
            this.lbStatus_obsp.Text = "Niepołączono";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btPolacz_obsp);
            this.panel3.Controls.Add(this.tbBazaDanych_obsp);
            this.panel3.Controls.Add(this.tbHaslo_obsp);
            this.panel3.Controls.Add(this.cbSave_obsp);
            this.panel3.Controls.Add(this.tbSerwer_obsp);
            this.panel3.Controls.Add(this.tbPort_obsp);
            this.panel3.Controls.Add(this.tbUzytkownik_obsp);
            this.panel3.Location = new System.Drawing.Point(6, 179);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(312, 290);
            this.panel3.TabIndex = 9;
            // 
            // btPolacz_obsp
            // 
            this.btPolacz_obsp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(160)))), ((int)(((byte)(71)))));
            this.btPolacz_obsp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPolacz_obsp.ForeColor = System.Drawing.Color.White;
            this.btPolacz_obsp.Location = new System.Drawing.Point(191, 197);
            this.btPolacz_obsp.Name = "btPolacz_obsp";
            this.btPolacz_obsp.Size = new System.Drawing.Size(110, 29);
            this.btPolacz_obsp.TabIndex = 7;
            this.btPolacz_obsp.Text = "Połącz";
            this.btPolacz_obsp.UseVisualStyleBackColor = false;
            this.btPolacz_obsp.Click += new System.EventHandler(this.btPolacz_obsp_Click);
            // 
            // tbBazaDanych_obsp
            // 
            this.tbBazaDanych_obsp.Depth = 0;
            this.tbBazaDanych_obsp.Hint = "Baza danych";
            this.tbBazaDanych_obsp.Location = new System.Drawing.Point(26, 74);
            this.tbBazaDanych_obsp.MouseState = MaterialSkin.MouseState.HOVER;
            this.tbBazaDanych_obsp.Name = "tbBazaDanych_obsp";
            this.tbBazaDanych_obsp.PasswordChar = '\0';
            this.tbBazaDanych_obsp.SelectedText = "";
            this.tbBazaDanych_obsp.SelectionLength = 0;
            this.tbBazaDanych_obsp.SelectionStart = 0;
            this.tbBazaDanych_obsp.Size = new System.Drawing.Size(275, 28);
            this.tbBazaDanych_obsp.TabIndex = 4;
            this.tbBazaDanych_obsp.Text = "valdaza_o_obspsql";
            this.tbBazaDanych_obsp.UseSystemPasswordChar = false;
            this.tbBazaDanych_obsp.TextChanged += new System.EventHandler(this.tbBazaDanych_obsp_TextChanged);
            // 
            // tbHaslo_obsp
            // 
            this.tbHaslo_obsp.Depth = 0;
            this.tbHaslo_obsp.Hint = "Hasło";
            this.tbHaslo_obsp.Location = new System.Drawing.Point(26, 160);
            this.tbHaslo_obsp.MouseState = MaterialSkin.MouseState.HOVER;
            this.tbHaslo_obsp.Name = "tbHaslo_obsp";
            this.tbHaslo_obsp.PasswordChar = '\0';
            this.tbHaslo_obsp.SelectedText = "";
            this.tbHaslo_obsp.SelectionLength = 0;
            this.tbHaslo_obsp.SelectionStart = 0;
            this.tbHaslo_obsp.Size = new System.Drawing.Size(275, 28);
            this.tbHaslo_obsp.TabIndex = 6;
            this.tbHaslo_obsp.Text = "<password>";
            this.tbHaslo_obsp.UseSystemPasswordChar = true;
            this.tbHaslo_obsp.TextChanged += new System.EventHandler(this.tbHaslo_obsp_TextChanged);
            // 
            // cbSave_obsp
            // 
            this.cbSave_obsp.AutoSize = true;
            this.cbSave_obsp.BackColor = System.Drawing.SystemColors.ControlText;
            this.cbSave_obsp.Checked = true;
            this.cbSave_obsp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSave_obsp.Depth = 0;
            this.cbSave_obsp.Font = new System.Drawing.Font("Roboto", 10F);
            this.cbSave_obsp.Location = new System.Drawing.Point(11, 235);
            this.cbSave_obsp.Margin = new System.Windows.Forms.Padding(0);
            this.cbSave_obsp.MouseLocation = new System.Drawing.Point(-1, -1);
            this.cbSave_obsp.MouseState = MaterialSkin.MouseState.HOVER;
            this.cbSave_obsp.Name = "cbSave_obsp";
            this.cbSave_obsp.Ripple = true;
            this.cbSave_obsp.Size = new System.Drawing.Size(243, 30);
            this.cbSave_obsp.TabIndex = 50;
            this.cbSave_obsp.Text = "Zapamiętaj dane logowania";
            this.cbSave_obsp.UseVisualStyleBackColor = false;
            // 
            // tbSerwer_obsp
            // 
            this.tbSerwer_obsp.Depth = 0;
            this.tbSerwer_obsp.Hint = "Serwer";
            this.tbSerwer_obsp.Location = new System.Drawing.Point(26, 6);
            this.tbSerwer_obsp.MouseState = MaterialSkin.MouseState.HOVER;
            this.tbSerwer_obsp.Name = "tbSerwer_obsp";
            this.tbSerwer_obsp.PasswordChar = '\0';
            this.tbSerwer_obsp.SelectedText = "";
            this.tbSerwer_obsp.SelectionLength = 0;
            this.tbSerwer_obsp.SelectionStart = 0;
            this.tbSerwer_obsp.Size = new System.Drawing.Size(275, 28);
            this.tbSerwer_obsp.TabIndex = 2;
            this.tbSerwer_obsp.Text = "localhost";
            this.tbSerwer_obsp.UseSystemPasswordChar = false;
            this.tbSerwer_obsp.TextChanged += new System.EventHandler(this.tbSerwer_obsp_TextChanged);
            // 
            // tbPort_obsp
            // 
            this.tbPort_obsp.Depth = 0;
            this.tbPort_obsp.Hint = "Port";
            this.tbPort_obsp.Location = new System.Drawing.Point(26, 40);
            this.tbPort_obsp.MouseState = MaterialSkin.MouseState.HOVER;
            this.tbPort_obsp.Name = "tbPort_obsp";
            this.tbPort_obsp.PasswordChar = '\0';
            this.tbPort_obsp.SelectedText = "";
            this.tbPort_obsp.SelectionLength = 0;
            this.tbPort_obsp.SelectionStart = 0;
            this.tbPort_obsp.Size = new System.Drawing.Size(275, 28);
            this.tbPort_obsp.TabIndex = 3;
            this.tbPort_obsp.Text = "5432";
            this.tbPort_obsp.UseSystemPasswordChar = false;
            this.tbPort_obsp.TextChanged += new System.EventHandler(this.tbPort_obsp_TextChanged);
            // 
            // tbUzytkownik_obsp
            // 
            this.tbUzytkownik_obsp.Depth = 0;
            this.tbUzytkownik_obsp.Hint = "Użytkownik";
            this.tbUzytkownik_obsp.Location = new System.Drawing.Point(26, 126);
            this.tbUzytkownik_obsp.MouseState = MaterialSkin.MouseState.DOWN;
            this.tbUzytkownik_obsp.Name = "tbUzytkownik_obsp";
            this.tbUzytkownik_obsp.PasswordChar = '\0';
            this.tbUzytkownik_obsp.SelectedText = "";
            this.tbUzytkownik_obsp.SelectionLength = 0;
            this.tbUzytkownik_obsp.SelectionStart = 0;
            this.tbUzytkownik_obsp.Size = new System.Drawing.Size(275, 28);
            this.tbUzytkownik_obsp.TabIndex = 5;
            this.tbUzytkownik_obsp.Text = "varicouser";
            this.tbUzytkownik_obsp.UseSystemPasswordChar = false;
            this.tbUzytkownik_obsp.TextChanged += new System.EventHandler(this.tbUzytkownik_obsp_TextChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(63, 32);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(228, 127);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.PanelStatus_presta);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.pictureBox2);
            this.groupBox2.Location = new System.Drawing.Point(349, 18);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(332, 494);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Logowanie do e-sklepu";
            // 
            // PanelStatus_presta
            // 
            this.PanelStatus_presta.BackColor = System.Drawing.Color.Crimson;
            this.PanelStatus_presta.Controls.Add(this.lbStatus_presta);
            this.PanelStatus_presta.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.PanelStatus_presta.Location = new System.Drawing.Point(0, 462);
            this.PanelStatus_presta.Name = "PanelStatus_presta";
            this.PanelStatus_presta.Size = new System.Drawing.Size(332, 32);
            this.PanelStatus_presta.TabIndex = 8;
            // 
            // lbStatus_presta
            // 
            this.lbStatus_presta.AutoSize = true;
            this.lbStatus_presta.Location = new System.Drawing.Point(138, 8);
            this.lbStatus_presta.Name = "lbStatus_presta";
            this.lbStatus_presta.Size = new System.Drawing.Size(106, 17);
            this.lbStatus_presta.TabIndex = 1;
            this.lbStatus_presta.Text = "Niepołączono";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btPolacz_presta);
            this.panel1.Controls.Add(this.cbSave_presta);
            this.panel1.Controls.Add(this.tbAdres_presta);
            this.panel1.Controls.Add(this.tbLogin_presta);
            this.panel1.Controls.Add(this.tbHaslo_presta);
            this.panel1.Controls.Add(this.cbShopType);
            this.panel1.Location = new System.Drawing.Point(6, 179);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(317, 277);
            this.panel1.TabIndex = 10;
            // 
            // btPolacz_presta
            // 
            this.btPolacz_presta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(160)))), ((int)(((byte)(71)))));
            this.btPolacz_presta.Enabled = false;
            this.btPolacz_presta.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btPolacz_presta.ForeColor = System.Drawing.Color.White;
            this.btPolacz_presta.Location = new System.Drawing.Point(195, 197);
            this.btPolacz_presta.Name = "btPolacz_presta";
            this.btPolacz_presta.Size = new System.Drawing.Size(119, 29);
            this.btPolacz_presta.TabIndex = 12;
            this.btPolacz_presta.Text = "Połącz";
            this.btPolacz_presta.UseVisualStyleBackColor = false;
            this.btPolacz_presta.Click += new System.EventHandler(this.btPolacz_presta_Click);
            // 
            // cbSave_presta
            // 
            this.cbSave_presta.AutoSize = true;
            this.cbSave_presta.BackColor = System.Drawing.SystemColors.ControlText;
            this.cbSave_presta.Checked = true;
            this.cbSave_presta.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSave_presta.Depth = 0;
            this.cbSave_presta.Font = new System.Drawing.Font("Roboto", 10F);
            this.cbSave_presta.Location = new System.Drawing.Point(14, 235);
            this.cbSave_presta.Margin = new System.Windows.Forms.Padding(0);
            this.cbSave_presta.MouseLocation = new System.Drawing.Point(-1, -1);
            this.cbSave_presta.MouseState = MaterialSkin.MouseState.HOVER;
            this.cbSave_presta.Name = "cbSave_presta";
            this.cbSave_presta.Ripple = true;
            this.cbSave_presta.Size = new System.Drawing.Size(243, 30);
            this.cbSave_presta.TabIndex = 50;
            this.cbSave_presta.Text = "Zapamiętaj dane logowania";
            this.cbSave_presta.UseVisualStyleBackColor = false;
            // 
            // tbAdres_presta
            // 
            this.tbAdres_presta.Depth = 0;
            this.tbAdres_presta.Hint = "Adres strony";
            this.tbAdres_presta.Location = new System.Drawing.Point(26, 6);
            this.tbAdres_presta.MouseState = MaterialSkin.MouseState.HOVER;
            this.tbAdres_presta.Name = "tbAdres_presta";
            this.tbAdres_presta.PasswordChar = '\0';
            this.tbAdres_presta.SelectedText = "";
            this.tbAdres_presta.SelectionLength = 0;
            this.tbAdres_presta.SelectionStart = 0;
            this.tbAdres_presta.Size = new System.Drawing.Size(275, 28);
            this.tbAdres_presta.TabIndex = 9;
            this.tbAdres_presta.UseSystemPasswordChar = false;
            this.tbAdres_presta.TextChanged += new System.EventHandler(this.tbAdres_presta_TextChanged);
            // 
            // tbLogin_presta
            // 
            this.tbLogin_presta.Depth = 0;
            this.tbLogin_presta.Hint = "Klucz (Api Key)";
            this.tbLogin_presta.Location = new System.Drawing.Point(26, 126);
            this.tbLogin_presta.MouseState = MaterialSkin.MouseState.DOWN;
            this.tbLogin_presta.Name = "tbLogin_presta";
            this.tbLogin_presta.PasswordChar = '\0';
            this.tbLogin_presta.SelectedText = "";
            this.tbLogin_presta.SelectionLength = 0;
            this.tbLogin_presta.SelectionStart = 0;
            this.tbLogin_presta.Size = new System.Drawing.Size(275, 28);
            this.tbLogin_presta.TabIndex = 10;
            this.tbLogin_presta.UseSystemPasswordChar = false;
            this.tbLogin_presta.TextChanged += new System.EventHandler(this.tbLogin_presta_TextChanged);
            // 
            // tbHaslo_presta
            // 
            this.tbHaslo_presta.Depth = 0;
            this.tbHaslo_presta.Hint = "Sekret (WooCommerce)";
            this.tbHaslo_presta.Location = new System.Drawing.Point(26, 160);
            this.tbHaslo_presta.MouseState = MaterialSkin.MouseState.HOVER;
            this.tbHaslo_presta.Name = "tbHaslo_presta";
            this.tbHaslo_presta.PasswordChar = '\0';
            this.tbHaslo_presta.SelectedText = "";
            this.tbHaslo_presta.SelectionLength = 0;
            this.tbHaslo_presta.SelectionStart = 0;
            this.tbHaslo_presta.Size = new System.Drawing.Size(275, 28);
            this.tbHaslo_presta.TabIndex = 11;
            this.tbHaslo_presta.UseSystemPasswordChar = true;
            this.tbHaslo_presta.TextChanged += new System.EventHandler(this.tbHaslo_presta_TextChanged);
            // 
            // cbShopType
            // 
            this.cbShopType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShopType.FormattingEnabled = true;
            this.cbShopType.Items.AddRange(new object[] {
            "PrestaShop",
            "WooCommerce"});
            this.cbShopType.Location = new System.Drawing.Point(26, 66);
            this.cbShopType.Name = "cbShopType";
            this.cbShopType.Size = new System.Drawing.Size(275, 24);
            this.cbShopType.TabIndex = 13;
            this.cbShopType.SelectedIndexChanged += new System.EventHandler(this.cbShopType_SelectedIndexChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(48, 32);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(225, 127);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Depth = 0;
            this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.checkBox1.Location = new System.Drawing.Point(9, 247);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox1.MouseLocation = new System.Drawing.Point(-1, -1);
            this.checkBox1.MouseState = MaterialSkin.MouseState.HOVER;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Ripple = true;
            this.checkBox1.Size = new System.Drawing.Size(243, 30);
            this.checkBox1.TabIndex = 10;
            this.checkBox1.Text = "Zapamiętaj dane logowania";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(190, 221);
            this.button2.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(78, 36);
            this.button2.TabIndex = 8;
            this.button2.Text = "Połącz";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // textBox4
            // 
            this.textBox4.Depth = 0;
            this.textBox4.Hint = "";
            this.textBox4.Location = new System.Drawing.Point(158, 6);
            this.textBox4.MouseState = MaterialSkin.MouseState.HOVER;
            this.textBox4.Name = "textBox4";
            this.textBox4.PasswordChar = '\0';
            this.textBox4.SelectedText = "";
            this.textBox4.SelectionLength = 0;
            this.textBox4.SelectionStart = 0;
            this.textBox4.Size = new System.Drawing.Size(178, 28);
            this.textBox4.TabIndex = 2;
            this.textBox4.UseSystemPasswordChar = false;
            // 
            // textBox5
            // 
            this.textBox5.Depth = 0;
            this.textBox5.Hint = "";
            this.textBox5.Location = new System.Drawing.Point(158, 34);
            this.textBox5.MouseState = MaterialSkin.MouseState.HOVER;
            this.textBox5.Name = "textBox5";
            this.textBox5.PasswordChar = '\0';
            this.textBox5.SelectedText = "";
            this.textBox5.SelectionLength = 0;
            this.textBox5.SelectionStart = 0;
            this.textBox5.Size = new System.Drawing.Size(178, 28);
            this.textBox5.TabIndex = 3;
            this.textBox5.UseSystemPasswordChar = false;
            // 
            // textBox6
            // 
            this.textBox6.Depth = 0;
            this.textBox6.Hint = "";
            this.textBox6.Location = new System.Drawing.Point(158, 62);
            this.textBox6.MouseState = MaterialSkin.MouseState.HOVER;
            this.textBox6.Name = "textBox6";
            this.textBox6.PasswordChar = '\0';
            this.textBox6.SelectedText = "";
            this.textBox6.SelectionLength = 0;
            this.textBox6.SelectionStart = 0;
            this.textBox6.Size = new System.Drawing.Size(178, 28);
            this.textBox6.TabIndex = 4;
            this.textBox6.UseSystemPasswordChar = true;
            // 
            // Logowanie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            this.Name = "Logowanie";
            this.Size = new System.Drawing.Size(694, 512);
            this.groupBox1.ResumeLayout(false);
            this.PanelStatus_obsp.ResumeLayout(false);
            this.PanelStatus_obsp.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.PanelStatus_presta.ResumeLayout(false);
            this.PanelStatus_presta.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private MaterialSkin.Controls.MaterialSingleLineTextField tbUzytkownik_obsp;
        private MaterialSkin.Controls.MaterialSingleLineTextField tbPort_obsp;
        private MaterialSkin.Controls.MaterialSingleLineTextField tbSerwer_obsp;
        private System.Windows.Forms.Panel PanelStatus_presta;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button button2;
        private MaterialSkin.Controls.MaterialSingleLineTextField textBox4;
        private MaterialSkin.Controls.MaterialSingleLineTextField textBox5;
        private MaterialSkin.Controls.MaterialSingleLineTextField textBox6;
        private MaterialSkin.Controls.MaterialCheckBox checkBox1;
        private MaterialSkin.Controls.MaterialSingleLineTextField tbBazaDanych_obsp;
        private MaterialSkin.Controls.MaterialSingleLineTextField tbHaslo_obsp;
        private MaterialSkin.Controls.MaterialCheckBox cbSave_obsp;
        private System.Windows.Forms.Panel panel1;
        private MaterialSkin.Controls.MaterialCheckBox cbSave_presta;
        private MaterialSkin.Controls.MaterialSingleLineTextField tbAdres_presta;
        private MaterialSkin.Controls.MaterialSingleLineTextField tbLogin_presta;
        private MaterialSkin.Controls.MaterialSingleLineTextField tbHaslo_presta;
        private System.Windows.Forms.ComboBox cbShopType;
        private System.Windows.Forms.Panel PanelStatus_obsp;
        private System.Windows.Forms.Label lbStatus_obsp;
        private System.Windows.Forms.Label lbStatus_presta;
        private System.Windows.Forms.Button btPolacz_obsp;
        private System.Windows.Forms.Button btPolacz_presta;
    }
}
