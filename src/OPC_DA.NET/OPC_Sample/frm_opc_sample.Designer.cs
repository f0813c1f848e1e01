namespace OPC_Conector_Sample
{
    partial class frm_opc_sample
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.li_DA_result = new System.Windows.Forms.ListBox();
            this.bt_DA_REMOVE_Group = new System.Windows.Forms.Button();
            this.bt_DA_Write = new System.Windows.Forms.Button();
            this.bt_DA_Read = new System.Windows.Forms.Button();
            this.bt_DA_disconect = new System.Windows.Forms.Button();
            this.bt_DA_Items_Brows = new System.Windows.Forms.Button();
            this.bt_DA_IsSubscribed_off = new System.Windows.Forms.Button();
            this.bt_DA_IsSubscribed_on = new System.Windows.Forms.Button();
            this.bt_DA_ADD_Item = new System.Windows.Forms.Button();
            this.bt_DA_ADD_Group = new System.Windows.Forms.Button();
            this.bt_DA_broews_server = new System.Windows.Forms.Button();
            this.com_DA_server_list = new System.Windows.Forms.ComboBox();
            this.bt_DA_Connect = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.bt_AE_IsSubscribed_Off = new System.Windows.Forms.Button();
            this.bt_AE_IsSubscribed = new System.Windows.Forms.Button();
            this.bt_AE_disconect = new System.Windows.Forms.Button();
            this.li_AE_result = new System.Windows.Forms.ListBox();
            this.bt_AE_broews_server = new System.Windows.Forms.Button();
            this.com_AE_server_list = new System.Windows.Forms.ComboBox();
            this.bt_AE_Connect = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(3, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1041, 642);
            this.tabControl1.TabIndex = 5;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.li_DA_result);
            this.tabPage1.Controls.Add(this.bt_DA_REMOVE_Group);
            this.tabPage1.Controls.Add(this.bt_DA_Write);
            this.tabPage1.Controls.Add(this.bt_DA_Read);
            this.tabPage1.Controls.Add(this.bt_DA_disconect);
            this.tabPage1.Controls.Add(this.bt_DA_Items_Brows);
            this.tabPage1.Controls.Add(this.bt_DA_IsSubscribed_off);
            this.tabPage1.Controls.Add(this.bt_DA_IsSubscribed_on);
            this.tabPage1.Controls.Add(this.bt_DA_ADD_Item);
            this.tabPage1.Controls.Add(this.bt_DA_ADD_Group);
            this.tabPage1.Controls.Add(this.bt_DA_broews_server);
            this.tabPage1.Controls.Add(this.com_DA_server_list);
            this.tabPage1.Controls.Add(this.bt_DA_Connect);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1033, 616);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "OPC DA";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // li_DA_result
            // 
            this.li_DA_result.Location = new System.Drawing.Point(202, 33);
            this.li_DA_result.Name = "li_DA_result";
            this.li_DA_result.Size = new System.Drawing.Size(516, 576);
            this.li_DA_result.TabIndex = 0;
            // 
            // bt_DA_REMOVE_Group
            // 
            this.bt_DA_REMOVE_Group.Location = new System.Drawing.Point(105, 124);
            this.bt_DA_REMOVE_Group.Name = "bt_DA_REMOVE_Group";
            this.bt_DA_REMOVE_Group.Size = new System.Drawing.Size(85, 59);
            this.bt_DA_REMOVE_Group.TabIndex = 17;
            this.bt_DA_REMOVE_Group.Text = "Remove Group";
            this.bt_DA_REMOVE_Group.UseVisualStyleBackColor = true;
            this.bt_DA_REMOVE_Group.Click += new System.EventHandler(this.bt_DA_REMOVE_Group_Click);
            // 
            // bt_DA_Write
            // 
            this.bt_DA_Write.Location = new System.Drawing.Point(11, 390);
            this.bt_DA_Write.Name = "bt_DA_Write";
            this.bt_DA_Write.Size = new System.Drawing.Size(180, 59);
            this.bt_DA_Write.TabIndex = 16;
            this.bt_DA_Write.Text = "Write Items";
            this.bt_DA_Write.UseVisualStyleBackColor = true;
            this.bt_DA_Write.Click += new System.EventHandler(this.bt_DA_Write_Click);
            // 
            // bt_DA_Read
            // 
            this.bt_DA_Read.Location = new System.Drawing.Point(10, 326);
            this.bt_DA_Read.Name = "bt_DA_Read";
            this.bt_DA_Read.Size = new System.Drawing.Size(180, 59);
            this.bt_DA_Read.TabIndex = 15;
            this.bt_DA_Read.Text = "Read Items";
            this.bt_DA_Read.UseVisualStyleBackColor = true;
            this.bt_DA_Read.Click += new System.EventHandler(this.bt_DA_Read_Click);
            // 
            // bt_DA_disconect
            // 
            this.bt_DA_disconect.Location = new System.Drawing.Point(9, 515);
            this.bt_DA_disconect.Name = "bt_DA_disconect";
            this.bt_DA_disconect.Size = new System.Drawing.Size(180, 59);
            this.bt_DA_disconect.TabIndex = 13;
            this.bt_DA_disconect.Text = "Disconnect";
            this.bt_DA_disconect.UseVisualStyleBackColor = true;
            this.bt_DA_disconect.Click += new System.EventHandler(this.bt_DA_disconect_Click);
            // 
            // bt_DA_Items_Brows
            // 
            this.bt_DA_Items_Brows.Location = new System.Drawing.Point(9, 455);
            this.bt_DA_Items_Brows.Name = "bt_DA_Items_Brows";
            this.bt_DA_Items_Brows.Size = new System.Drawing.Size(180, 59);
            this.bt_DA_Items_Brows.TabIndex = 12;
            this.bt_DA_Items_Brows.Text = "Items Brows";
            this.bt_DA_Items_Brows.UseVisualStyleBackColor = true;
            this.bt_DA_Items_Brows.Click += new System.EventHandler(this.bt_DA_Items_Brows_Click);
            // 
            // bt_DA_IsSubscribed_off
            // 
            this.bt_DA_IsSubscribed_off.Location = new System.Drawing.Point(106, 256);
            this.bt_DA_IsSubscribed_off.Name = "bt_DA_IsSubscribed_off";
            this.bt_DA_IsSubscribed_off.Size = new System.Drawing.Size(83, 64);
            this.bt_DA_IsSubscribed_off.TabIndex = 11;
            this.bt_DA_IsSubscribed_off.Text = "IsSubscribed OFF";
            this.bt_DA_IsSubscribed_off.UseVisualStyleBackColor = true;
            this.bt_DA_IsSubscribed_off.Click += new System.EventHandler(this.bt_DA_IsSubscribed_off_Click);
            // 
            // bt_DA_IsSubscribed_on
            // 
            this.bt_DA_IsSubscribed_on.Location = new System.Drawing.Point(11, 256);
            this.bt_DA_IsSubscribed_on.Name = "bt_DA_IsSubscribed_on";
            this.bt_DA_IsSubscribed_on.Size = new System.Drawing.Size(83, 64);
            this.bt_DA_IsSubscribed_on.TabIndex = 10;
            this.bt_DA_IsSubscribed_on.Text = "IsSubscribed ON";
            this.bt_DA_IsSubscribed_on.UseVisualStyleBackColor = true;
            this.bt_DA_IsSubscribed_on.Click += new System.EventHandler(this.bt_DA_IsSubscribed_on_Click);
            // 
            // bt_DA_ADD_Item
            // 
            this.bt_DA_ADD_Item.Location = new System.Drawing.Point(9, 189);
            this.bt_DA_ADD_Item.Name = "bt_DA_ADD_Item";
            this.bt_DA_ADD_Item.Size = new System.Drawing.Size(180, 59);
            this.bt_DA_ADD_Item.TabIndex = 9;
            this.bt_DA_ADD_Item.Text = "Add Items";
            this.bt_DA_ADD_Item.UseVisualStyleBackColor = true;
            this.bt_DA_ADD_Item.Click += new System.EventHandler(this.bt_DA_ADD_Item_Click);
            // 
            // bt_DA_ADD_Group
            // 
            this.bt_DA_ADD_Group.Location = new System.Drawing.Point(9, 124);
            this.bt_DA_ADD_Group.Name = "bt_DA_ADD_Group";
            this.bt_DA_ADD_Group.Size = new System.Drawing.Size(85, 59);
            this.bt_DA_ADD_Group.TabIndex = 8;
            this.bt_DA_ADD_Group.Text = "Add Group";
            this.bt_DA_ADD_Group.UseVisualStyleBackColor = true;
            this.bt_DA_ADD_Group.Click += new System.EventHandler(this.bt_DA_ADD_Group_Click);
            // 
            // bt_DA_broews_server
            // 
            this.bt_DA_broews_server.Location = new System.Drawing.Point(7, 6);
            this.bt_DA_broews_server.Name = "bt_DA_broews_server";
            this.bt_DA_broews_server.Size = new System.Drawing.Size(183, 48);
            this.bt_DA_broews_server.TabIndex = 7;
            this.bt_DA_broews_server.Text = "Server Brows";
            this.bt_DA_broews_server.UseVisualStyleBackColor = true;
            this.bt_DA_broews_server.Click += new System.EventHandler(this.bt_DA_broews_server_Click);
            // 
            // com_DA_server_list
            // 
            this.com_DA_server_list.FormattingEnabled = true;
            this.com_DA_server_list.Location = new System.Drawing.Point(202, 6);
            this.com_DA_server_list.Name = "com_DA_server_list";
            this.com_DA_server_list.Size = new System.Drawing.Size(516, 21);
            this.com_DA_server_list.TabIndex = 6;
            // 
            // bt_DA_Connect
            // 
            this.bt_DA_Connect.Location = new System.Drawing.Point(7, 60);
            this.bt_DA_Connect.Name = "bt_DA_Connect";
            this.bt_DA_Connect.Size = new System.Drawing.Size(185, 60);
            this.bt_DA_Connect.TabIndex = 5;
            this.bt_DA_Connect.Text = "Connect";
            this.bt_DA_Connect.UseVisualStyleBackColor = true;
            this.bt_DA_Connect.Click += new System.EventHandler(this.bt_DA_Connect_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.bt_AE_IsSubscribed_Off);
            this.tabPage2.Controls.Add(this.bt_AE_IsSubscribed);
            this.tabPage2.Controls.Add(this.bt_AE_disconect);
            this.tabPage2.Controls.Add(this.li_AE_result);
            this.tabPage2.Controls.Add(this.bt_AE_broews_server);
            this.tabPage2.Controls.Add(this.com_AE_server_list);
            this.tabPage2.Controls.Add(this.bt_AE_Connect);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1033, 616);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "OPC AE";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // bt_AE_IsSubscribed_Off
            // 
            this.bt_AE_IsSubscribed_Off.Location = new System.Drawing.Point(106, 159);
            this.bt_AE_IsSubscribed_Off.Name = "bt_AE_IsSubscribed_Off";
            this.bt_AE_IsSubscribed_Off.Size = new System.Drawing.Size(79, 64);
            this.bt_AE_IsSubscribed_Off.TabIndex = 0;
            this.bt_AE_IsSubscribed_Off.Text = "IsSubscribed Off";
            // 
            // bt_AE_IsSubscribed
            // 
            this.bt_AE_IsSubscribed.Location = new System.Drawing.Point(7, 159);
            this.bt_AE_IsSubscribed.Name = "bt_AE_IsSubscribed";
            this.bt_AE_IsSubscribed.Size = new System.Drawing.Size(83, 64);
            this.bt_AE_IsSubscribed.TabIndex = 17;
            this.bt_AE_IsSubscribed.Text = "IsSubscribed ON";
            this.bt_AE_IsSubscribed.UseVisualStyleBackColor = true;
            this.bt_AE_IsSubscribed.Click += new System.EventHandler(this.bt_AE_IsSubscribed_Click);
            // 
            // bt_AE_disconect
            // 
            this.bt_AE_disconect.Location = new System.Drawing.Point(7, 246);
            this.bt_AE_disconect.Name = "bt_AE_disconect";
            this.bt_AE_disconect.Size = new System.Drawing.Size(178, 59);
            this.bt_AE_disconect.TabIndex = 16;
            this.bt_AE_disconect.Text = "Disconnect";
            this.bt_AE_disconect.UseVisualStyleBackColor = true;
            this.bt_AE_disconect.Click += new System.EventHandler(this.bt_AE_disconect_Click);
            // 
            // li_AE_result
            // 
            this.li_AE_result.FormattingEnabled = true;
            this.li_AE_result.Location = new System.Drawing.Point(204, 32);
            this.li_AE_result.Name = "li_AE_result";
            this.li_AE_result.Size = new System.Drawing.Size(512, 576);
            this.li_AE_result.TabIndex = 15;
            // 
            // bt_AE_broews_server
            // 
            this.bt_AE_broews_server.Location = new System.Drawing.Point(7, 6);
            this.bt_AE_broews_server.Name = "bt_AE_broews_server";
            this.bt_AE_broews_server.Size = new System.Drawing.Size(178, 48);
            this.bt_AE_broews_server.TabIndex = 10;
            this.bt_AE_broews_server.Text = "Server Brows";
            this.bt_AE_broews_server.UseVisualStyleBackColor = true;
            this.bt_AE_broews_server.Click += new System.EventHandler(this.bt_AE_broews_server_Click);
            // 
            // com_AE_server_list
            // 
            this.com_AE_server_list.FormattingEnabled = true;
            this.com_AE_server_list.Location = new System.Drawing.Point(204, 6);
            this.com_AE_server_list.Name = "com_AE_server_list";
            this.com_AE_server_list.Size = new System.Drawing.Size(512, 21);
            this.com_AE_server_list.TabIndex = 9;
            // 
            // bt_AE_Connect
            // 
            this.bt_AE_Connect.Location = new System.Drawing.Point(7, 93);
            this.bt_AE_Connect.Name = "bt_AE_Connect";
            this.bt_AE_Connect.Size = new System.Drawing.Size(178, 60);
            this.bt_AE_Connect.TabIndex = 8;
            this.bt_AE_Connect.Text = "Connect";
            this.bt_AE_Connect.UseVisualStyleBackColor = true;
            this.bt_AE_Connect.Click += new System.EventHandler(this.bt_AE_Connect_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            // 
            // frm_opc_sample
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1043, 656);
            this.Controls.Add(this.tabControl1);
            this.Name = "frm_opc_sample";
            this.Text = "OPC Sample";
            this.Load += new System.EventHandler(this.frm_opc_sample_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button bt_DA_ADD_Item;
        private System.Windows.Forms.Button bt_DA_ADD_Group;
        private System.Windows.Forms.Button bt_DA_broews_server;
        private System.Windows.Forms.ComboBox com_DA_server_list;
        private System.Windows.Forms.Button bt_DA_Connect;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button bt_DA_IsSubscribed_on;
        private System.Windows.Forms.Button bt_DA_disconect;
        private System.Windows.Forms.Button bt_DA_Items_Brows;
        private System.Windows.Forms.Button bt_DA_IsSubscribed_off;
        private System.Windows.Forms.Button bt_DA_Read;
        private System.Windows.Forms.Button bt_DA_Write;
        private System.Windows.Forms.ListBox li_AE_result;
        private System.Windows.Forms.Button bt_AE_broews_server;
        private System.Windows.Forms.ComboBox com_AE_server_list;
        private System.Windows.Forms.Button bt_AE_Connect;
        private System.Windows.Forms.Button bt_AE_disconect;
        private System.Windows.Forms.Button bt_AE_IsSubscribed_Off;
        private System.Windows.Forms.Button bt_AE_IsSubscribed;
        private System.Windows.Forms.Button bt_DA_REMOVE_Group;
        private System.Windows.Forms.ListBox li_DA_result;
        private System.Windows.Forms.Timer timer1;
    }
}
