namespace Konektor.PrestaShop
{
    partial class Konfiguracja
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

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Konfiguracja));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btZapiszZmiany = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.obspConfigStatusPanel = new System.Windows.Forms.Panel();
            this.lbStatus_obspConfig = new System.Windows.Forms.Label();
            this.cb_DokProformaNetto = new System.Windows.Forms.ComboBox();
            this.cb_DokZamowienNetto = new System.Windows.Forms.ComboBox();
            this.cb_DokProformaBrutto = new System.Windows.Forms.ComboBox();
            this.cb_Cennik = new System.Windows.Forms.ComboBox();
            this.cb_DokZamowienBrutto = new System.Windows.Forms.ComboBox();
            this.cb_Platnosc = new System.Windows.Forms.ComboBox();
            this.cb_Operator = new System.Windows.Forms.ComboBox();
            this.cb_Magazyn = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.obspConfigStatusPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(971, 293);
            this.panel1.TabIndex = 6;
            // 
            // btZapiszZmiany
            // 
            this.btZapiszZmiany.BackColor = System.Drawing.Color.FromArgb(38, 94, 138);
            this.btZapiszZmiany.Enabled = false;
            this.btZapiszZmiany.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZapiszZmiany.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btZapiszZmiany.ForeColor = System.Drawing.Color.White;
            this.btZapiszZmiany.Location = new System.Drawing.Point(723, 558);
            this.btZapiszZmiany.Name = "btZapiszZmiany";
            this.btZapiszZmiany.Size = new System.Drawing.Size(251, 57);
            this.btZapiszZmiany.TabIndex = 19;
            this.btZapiszZmiany.Text = "Zapisz zmiany";
            this.btZapiszZmiany.UseVisualStyleBackColor = false;
            this.btZapiszZmiany.Click += new System.EventHandler(this.btZapiszZmiany_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb_DokProformaNetto);
            this.groupBox1.Controls.Add(this.cb_DokZamowienNetto);
            this.groupBox1.Controls.Add(this.cb_DokProformaBrutto);
            this.groupBox1.Controls.Add(this.cb_Cennik);
            this.groupBox1.Controls.Add(this.cb_DokZamowienBrutto);
            this.groupBox1.Controls.Add(this.cb_Platnosc);
            this.groupBox1.Controls.Add(this.cb_Operator);
            this.groupBox1.Controls.Add(this.cb_Magazyn);
            this.groupBox1.Location = new System.Drawing.Point(3, 313);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(714, 302);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Konfiguracja bazy ObSp";
            // 
            // obspConfigStatusPanel
            // 
            this.obspConfigStatusPanel.BackColor = System.Drawing.Color.Crimson;
            this.obspConfigStatusPanel.Controls.Add(this.lbStatus_obspConfig);
            this.obspConfigStatusPanel.ForeColor = System.Drawing.Color.White;
            this.obspConfigStatusPanel.Location = new System.Drawing.Point(3, 583);
            this.obspConfigStatusPanel.Name = "obspConfigStatusPanel";
            this.obspConfigStatusPanel.Size = new System.Drawing.Size(714, 32);
            this.obspConfigStatusPanel.TabIndex = 11;
            // 
            // lbStatus_obspConfig
            // 
            this.lbStatus_obspConfig.AutoSize = true;
            this.lbStatus_obspConfig.Location = new System.Drawing.Point(308, 6);
            this.lbStatus_obspConfig.Name = "lbStatus_obspConfig";
            this.lbStatus_obspConfig.Size = new System.Drawing.Size(113, 17);
            this.lbStatus_obspConfig.TabIndex = 2;
            this.lbStatus_obspConfig.Text = "Brak konfiguracji";
            // 
            // cb_DokProformaNetto
            // 
            this.cb_DokProformaNetto.Enabled = false;
            this.cb_DokProformaNetto.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cb_DokProformaNetto.ForeColor = System.Drawing.Color.Black;
            this.cb_DokProformaNetto.FormattingEnabled = true;
            this.cb_DokProformaNetto.Location = new System.Drawing.Point(7, 208);
            this.cb_DokProformaNetto.Name = "cb_DokProformaNetto";
            this.cb_DokProformaNetto.Size = new System.Drawing.Size(348, 28);
            this.cb_DokProformaNetto.TabIndex = 7;
            this.cb_DokProformaNetto.Text = "Wybierz dokument proforma (netto)";
            this.cb_DokProformaNetto.SelectedIndexChanged += new System.EventHandler(this.cb_DokProformaNetto_SelectedIndexChanged);
            // 
            // cb_DokZamowienNetto
            // 
            this.cb_DokZamowienNetto.Enabled = false;
            this.cb_DokZamowienNetto.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cb_DokZamowienNetto.ForeColor = System.Drawing.Color.Black;
            this.cb_DokZamowienNetto.FormattingEnabled = true;
            this.cb_DokZamowienNetto.Location = new System.Drawing.Point(360, 152);
            this.cb_DokZamowienNetto.Name = "cb_DokZamowienNetto";
            this.cb_DokZamowienNetto.Size = new System.Drawing.Size(348, 28);
            this.cb_DokZamowienNetto.TabIndex = 6;
            this.cb_DokZamowienNetto.Text = "Wybierz dokument zamówień (netto)";
            this.cb_DokZamowienNetto.SelectedIndexChanged += new System.EventHandler(this.cb_DokZamowienNetto_SelectedIndexChanged);
            // 
            // cb_DokProformaBrutto
            // 
            this.cb_DokProformaBrutto.Enabled = false;
            this.cb_DokProformaBrutto.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cb_DokProformaBrutto.ForeColor = System.Drawing.Color.Black;
            this.cb_DokProformaBrutto.FormattingEnabled = true;
            this.cb_DokProformaBrutto.Location = new System.Drawing.Point(360, 208);
            this.cb_DokProformaBrutto.Name = "cb_DokProformaBrutto";
            this.cb_DokProformaBrutto.Size = new System.Drawing.Size(348, 28);
            this.cb_DokProformaBrutto.TabIndex = 5;
            this.cb_DokProformaBrutto.Text = "Wybierz dokument proforma (brutto)";
            this.cb_DokProformaBrutto.SelectedIndexChanged += new System.EventHandler(this.cb_DokProformaBrutto_SelectedIndexChanged);
            // 
            // cb_Cennik
            // 
            this.cb_Cennik.Enabled = false;
            this.cb_Cennik.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cb_Cennik.ForeColor = System.Drawing.Color.Black;
            this.cb_Cennik.FormattingEnabled = true;
            this.cb_Cennik.Location = new System.Drawing.Point(360, 92);
            this.cb_Cennik.Name = "cb_Cennik";
            this.cb_Cennik.Size = new System.Drawing.Size(348, 28);
            this.cb_Cennik.TabIndex = 2;
            this.cb_Cennik.Text = "Wybierz cennik";
            this.cb_Cennik.SelectedIndexChanged += new System.EventHandler(this.cb_Cennik_SelectedIndexChanged);
            // 
            // cb_DokZamowienBrutto
            // 
            this.cb_DokZamowienBrutto.Enabled = false;
            this.cb_DokZamowienBrutto.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cb_DokZamowienBrutto.ForeColor = System.Drawing.Color.Black;
            this.cb_DokZamowienBrutto.FormattingEnabled = true;
            this.cb_DokZamowienBrutto.Location = new System.Drawing.Point(7, 152);
            this.cb_DokZamowienBrutto.Name = "cb_DokZamowienBrutto";
            this.cb_DokZamowienBrutto.Size = new System.Drawing.Size(347, 28);
            this.cb_DokZamowienBrutto.TabIndex = 4;
            this.cb_DokZamowienBrutto.Text = "Wybierz dokument zamówień (brutto)";
            this.cb_DokZamowienBrutto.SelectedIndexChanged += new System.EventHandler(this.cb_DokZamowienBrutto_SelectedIndexChanged);
            // 
            // cb_Platnosc
            // 
            this.cb_Platnosc.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cb_Platnosc.ForeColor = System.Drawing.Color.Black;
            this.cb_Platnosc.FormattingEnabled = true;
            this.cb_Platnosc.Location = new System.Drawing.Point(7, 92);
            this.cb_Platnosc.Name = "cb_Platnosc";
            this.cb_Platnosc.Size = new System.Drawing.Size(347, 28);
            this.cb_Platnosc.TabIndex = 3;
            this.cb_Platnosc.Text = "Wybierz płatność";
            this.cb_Platnosc.SelectedIndexChanged += new System.EventHandler(this.cb_Platnosc_SelectedIndexChanged);
            // 
            // cb_Operator
            // 
            this.cb_Operator.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cb_Operator.ForeColor = System.Drawing.Color.Black;
            this.cb_Operator.FormattingEnabled = true;
            this.cb_Operator.Location = new System.Drawing.Point(360, 32);
            this.cb_Operator.Name = "cb_Operator";
            this.cb_Operator.Size = new System.Drawing.Size(348, 28);
            this.cb_Operator.TabIndex = 1;
            this.cb_Operator.Text = "Wybierz operatora";
            this.cb_Operator.SelectedIndexChanged += new System.EventHandler(this.cb_Operator_SelectedIndexChanged);
            // 
            // cb_Magazyn
            // 
            this.cb_Magazyn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cb_Magazyn.ForeColor = System.Drawing.Color.Black;
            this.cb_Magazyn.FormattingEnabled = true;
            this.cb_Magazyn.Location = new System.Drawing.Point(7, 32);
            this.cb_Magazyn.Name = "cb_Magazyn";
            this.cb_Magazyn.Size = new System.Drawing.Size(347, 28);
            this.cb_Magazyn.TabIndex = 0;
            this.cb_Magazyn.Text = "Wybierz magazyn";
            this.cb_Magazyn.SelectedIndexChanged += new System.EventHandler(this.cb_Magazyn_SelectedIndexChanged);
            // 
            // Konfiguracja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.obspConfigStatusPanel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btZapiszZmiany);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Name = "Konfiguracja";
            this.Size = new System.Drawing.Size(984, 628);
            this.groupBox1.ResumeLayout(false);
            this.obspConfigStatusPanel.ResumeLayout(false);
            this.obspConfigStatusPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btZapiszZmiany;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cb_DokProformaNetto;
        private System.Windows.Forms.ComboBox cb_DokZamowienNetto;
        private System.Windows.Forms.ComboBox cb_DokProformaBrutto;
        private System.Windows.Forms.ComboBox cb_DokZamowienBrutto;
        private System.Windows.Forms.ComboBox cb_Platnosc;
        private System.Windows.Forms.ComboBox cb_Cennik;
        private System.Windows.Forms.ComboBox cb_Operator;
        private System.Windows.Forms.ComboBox cb_Magazyn;
        private System.Windows.Forms.Panel obspConfigStatusPanel;
        private System.Windows.Forms.Label lbStatus_obspConfig;
    }
}
