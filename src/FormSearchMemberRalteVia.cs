/*
 * Looks up one member by code through a web service and shows the returned member details and
 * privilege list. Pressing Enter in the code box and clicking Search both run the same lookup. On
 * success it reads the member and privileges from the JSON reply, writes the member through the
 * MySQL connection given to the constructor, and fills the labels and list view. An empty code, a
 * not-found reply or any exception clears the display and the member result. Set Member closes the
 * form with OK so the caller can read the public result fields.
 */
namespace ClassLibRalteVia {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using MySql.Data.MySqlClient;
    using Newtonsoft.Json;

    public class FormSearchMemberRalteVia : Form {
        private Panel panel1;
        private PictureBox pictureBox1;
        private Label label2;
        private MyXPButton.MyXPButton btnCancel;
        private GroupBox groupBox1;
        private Label txtMemberExpireDate;
        private Label txtTotalPoint;
        private Label txtMemberPhone;
        private Label txtMemberEmail;
        private Label txtMemberAssignDate;
        private Label txtMemberCode;
        private Label txtMemberName;
        private Label txtMemberGroup;
        private Label label3;
        private Label label13;
        private Label label11;
        private Label label8;
        private Label label6;
        private Label label4;
        private Label label1;
        private Label label5;
        private TextBox edtMemberCode;
        private ListView lvPrivilege;
        private Label txtCompanyName;
        private Label label9;

        /// <summary>
        /// Filled by a successful search and read by the caller after Set Member. It is null before
        /// any search and after a failed one.
        /// </summary>
        public clsMemberRalteVia xOutMemberInfo;
        public clsPrivilege[] xOutListPrivilege;

        private MySqlConnection conn;

        private IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Search and Set Member buttons are locals, not fields, so they are reachable only
        /// through the Click handlers wired here.
        /// </summary>
        private void InitializeComponent() {
            MyXPButton.MyXPButton btnSearchMember;
            MyXPButton.MyXPButton btnSetMember;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSearchMemberRalteVia));
            this.panel1 = new Panel();
            this.btnCancel = new MyXPButton.MyXPButton();
            this.pictureBox1 = new PictureBox();
            this.label2 = new Label();
            this.groupBox1 = new GroupBox();
            this.txtMemberExpireDate = new Label();
            this.txtTotalPoint = new Label();
            this.txtMemberPhone = new Label();
            this.txtMemberEmail = new Label();
            this.txtMemberGroup = new Label();
            this.label1 = new Label();
            this.label8 = new Label();
            this.txtMemberCode = new Label();
            this.txtMemberAssignDate = new Label();
            this.txtMemberName = new Label();
            this.label3 = new Label();
            this.label13 = new Label();
            this.label11 = new Label();
            this.label6 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.edtMemberCode = new TextBox();
            this.lvPrivilege = new ListView();
            this.txtCompanyName = new Label();
            this.label9 = new Label();
            btnSearchMember = new MyXPButton.MyXPButton();
            btnSetMember = new MyXPButton.MyXPButton();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSearchMember
            // 
            btnSearchMember.AdjustImageLocation = new Point(0, 0);
            btnSearchMember.BtnShape = MyXPButton.emunType.BtnShape.Rectangle;
            btnSearchMember.BtnStyle = MyXPButton.emunType.XPStyle.Silver;
            btnSearchMember.ButtonColorA = Color.FromArgb(250, 250, 248);
            btnSearchMember.ButtonColorB = Color.FromArgb(240, 240, 234);
            btnSearchMember.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnSearchMember.ForeColor = Color.Navy;
            btnSearchMember.Image = ((Image)(resources.GetObject("btnSearchMember.Image")));
            btnSearchMember.ImageAlign = ContentAlignment.MiddleLeft;
            btnSearchMember.Location = new Point(450, 73);
            btnSearchMember.Name = "btnSearchMember";
            btnSearchMember.Size = new Size(130, 60);
            btnSearchMember.TabIndex = 1;
            btnSearchMember.Text = "Search Member";
            btnSearchMember.UseVisualStyleBackColor = true;
            btnSearchMember.Click += new EventHandler(this.btnSearchMember_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.LightSteelBlue;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(780, 68);
            this.panel1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new Point(0, 0);
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.BtnShape = MyXPButton.emunType.BtnShape.Rectangle;
            this.btnCancel.BtnStyle = MyXPButton.emunType.XPStyle.OliveGreen;
            this.btnCancel.ButtonColorA = Color.FromArgb(250, 250, 248);
            this.btnCancel.ButtonColorB = Color.FromArgb(240, 240, 234);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.Maroon;
            this.btnCancel.Location = new Point(615, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(160, 61);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(11, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(61, 52);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Browallia New", 21.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(222)));
            this.label2.ForeColor = Color.Navy;
            this.label2.Location = new Point(90, 17);
            this.label2.Name = "label2";
            this.label2.Size = new Size(134, 38);
            this.label2.TabIndex = 4;
            this.label2.Text = "ค้นหาสมาชิก";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtCompanyName);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtMemberExpireDate);
            this.groupBox1.Controls.Add(this.txtTotalPoint);
            this.groupBox1.Controls.Add(this.txtMemberPhone);
            this.groupBox1.Controls.Add(this.txtMemberEmail);
            this.groupBox1.Controls.Add(this.txtMemberGroup);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtMemberCode);
            this.groupBox1.Controls.Add(this.txtMemberAssignDate);
            this.groupBox1.Controls.Add(this.txtMemberName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(222)));
            this.groupBox1.ForeColor = Color.Navy;
            this.groupBox1.Location = new Point(24, 129);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(744, 298);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ข้อมูลสมาชิก";
            // 
            // txtMemberExpireDate
            // 
            this.txtMemberExpireDate.BackColor = Color.LightBlue;
            this.txtMemberExpireDate.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(222)));
            this.txtMemberExpireDate.ForeColor = Color.FromArgb(0, 0, 192);
            this.txtMemberExpireDate.Location = new Point(405, 226);
            this.txtMemberExpireDate.Name = "txtMemberExpireDate";
            this.txtMemberExpireDate.Size = new Size(232, 28);
            this.txtMemberExpireDate.TabIndex = 1;
            this.txtMemberExpireDate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtTotalPoint
            // 
            this.txtTotalPoint.BackColor = Color.LightBlue;
            this.txtTotalPoint.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(222)));
            this.txtTotalPoint.ForeColor = Color.FromArgb(0, 0, 192);
            this.txtTotalPoint.Location = new Point(195, 259);
            this.txtTotalPoint.Name = "txtTotalPoint";
            this.txtTotalPoint.Size = new Size(442, 28);
            this.txtTotalPoint.TabIndex = 1;
            this.txtTotalPoint.Text = "---";
            this.txtTotalPoint.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtMemberPhone
            // 
            this.txtMemberPhone.BackColor = Color.LightBlue;
            this.txtMemberPhone.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(222)));
            this.txtMemberPhone.ForeColor = Color.FromArgb(0, 0, 192);
            this.txtMemberPhone.Location = new Point(195, 160);
            this.txtMemberPhone.Name = "txtMemberPhone";
            this.txtMemberPhone.Size = new Size(442, 28);
            this.txtMemberPhone.TabIndex = 1;
            this.txtMemberPhone.Text = "---";
            this.txtMemberPhone.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtMemberEmail
            // 
            this.txtMemberEmail.BackColor = Color.LightBlue;
            this.txtMemberEmail.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(222)));
            this.txtMemberEmail.ForeColor = Color.FromArgb(0, 0, 192);
            this.txtMemberEmail.Location = new Point(195, 193);
            this.txtMemberEmail.Name = "txtMemberEmail";
            this.txtMemberEmail.Size = new Size(442, 28);
            this.txtMemberEmail.TabIndex = 1;
            this.txtMemberEmail.Text = "---";
            this.txtMemberEmail.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtMemberGroup
            // 
            this.txtMemberGroup.BackColor = Color.LightBlue;
            this.txtMemberGroup.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(222)));
            this.txtMemberGroup.ForeColor = Color.FromArgb(0, 0, 192);
            this.txtMemberGroup.Location = new Point(195, 96);
            this.txtMemberGroup.Name = "txtMemberGroup";
            this.txtMemberGroup.Size = new Size(442, 28);
            this.txtMemberGroup.TabIndex = 1;
            this.txtMemberGroup.Text = "---";
            this.txtMemberGroup.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new Point(31, 101);
            this.label1.Name = "label1";
            this.label1.Size = new Size(158, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "ชนิดสมาชิก :";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Location = new Point(33, 231);
            this.label8.Name = "label8";
            this.label8.Size = new Size(156, 19);
            this.label8.TabIndex = 0;
            this.label8.Text = "วันที่สมาชิก :";
            this.label8.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtMemberCode
            // 
            this.txtMemberCode.BackColor = Color.LightBlue;
            this.txtMemberCode.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(222)));
            this.txtMemberCode.ForeColor = Color.FromArgb(0, 0, 192);
            this.txtMemberCode.Location = new Point(195, 64);
            this.txtMemberCode.Name = "txtMemberCode";
            this.txtMemberCode.Size = new Size(442, 28);
            this.txtMemberCode.TabIndex = 1;
            this.txtMemberCode.Text = "---";
            this.txtMemberCode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtMemberAssignDate
            // 
            this.txtMemberAssignDate.BackColor = Color.LightBlue;
            this.txtMemberAssignDate.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(222)));
            this.txtMemberAssignDate.ForeColor = Color.FromArgb(0, 0, 192);
            this.txtMemberAssignDate.Location = new Point(195, 226);
            this.txtMemberAssignDate.Name = "txtMemberAssignDate";
            this.txtMemberAssignDate.Size = new Size(204, 28);
            this.txtMemberAssignDate.TabIndex = 1;
            this.txtMemberAssignDate.Text = "---";
            this.txtMemberAssignDate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtMemberName
            // 
            this.txtMemberName.BackColor = Color.LightBlue;
            this.txtMemberName.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(222)));
            this.txtMemberName.ForeColor = Color.FromArgb(0, 0, 192);
            this.txtMemberName.Location = new Point(195, 32);
            this.txtMemberName.Name = "txtMemberName";
            this.txtMemberName.Size = new Size(442, 28);
            this.txtMemberName.TabIndex = 1;
            this.txtMemberName.Text = "---";
            this.txtMemberName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new Point(32, 264);
            this.label3.Name = "label3";
            this.label3.Size = new Size(157, 19);
            this.label3.TabIndex = 0;
            this.label3.Text = "แต้มทั้งหมด :";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.Location = new Point(20, 165);
            this.label13.Name = "label13";
            this.label13.Size = new Size(169, 19);
            this.label13.TabIndex = 0;
            this.label13.Text = "เบอร์โทรศัพท์ :";
            this.label13.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.Location = new Point(66, 198);
            this.label11.Name = "label11";
            this.label11.Size = new Size(123, 19);
            this.label11.TabIndex = 0;
            this.label11.Text = "E-mail :";
            this.label11.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new Point(36, 69);
            this.label6.Name = "label6";
            this.label6.Size = new Size(153, 19);
            this.label6.TabIndex = 0;
            this.label6.Text = "รหัสสมาชิก :";
            this.label6.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new Point(43, 37);
            this.label4.Name = "label4";
            this.label4.Size = new Size(146, 19);
            this.label4.TabIndex = 0;
            this.label4.Text = "ชื่อสมาชิก :";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = Color.Navy;
            this.label5.Location = new Point(42, 89);
            this.label5.Name = "label5";
            this.label5.Size = new Size(120, 23);
            this.label5.TabIndex = 28;
            this.label5.Text = "รหัสสมาชิก :";
            // 
            // edtMemberCode
            // 
            this.edtMemberCode.Font = new Font("Tahoma", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(222)));
            this.edtMemberCode.ForeColor = Color.FromArgb(0, 0, 192);
            this.edtMemberCode.Location = new Point(190, 86);
            this.edtMemberCode.Name = "edtMemberCode";
            this.edtMemberCode.Size = new Size(254, 30);
            this.edtMemberCode.TabIndex = 0;
            this.edtMemberCode.KeyPress += new KeyPressEventHandler(this.edtMemberCode_KeyPress);
            // 
            // lvPrivilege
            // 
            this.lvPrivilege.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lvPrivilege.ForeColor = Color.FromArgb(0, 0, 192);
            this.lvPrivilege.FullRowSelect = true;
            this.lvPrivilege.GridLines = true;
            this.lvPrivilege.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvPrivilege.Location = new Point(24, 444);
            this.lvPrivilege.Name = "lvPrivilege";
            this.lvPrivilege.Size = new Size(744, 183);
            this.lvPrivilege.TabIndex = 2;
            this.lvPrivilege.UseCompatibleStateImageBehavior = false;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.BackColor = Color.LightBlue;
            this.txtCompanyName.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(222)));
            this.txtCompanyName.ForeColor = Color.FromArgb(0, 0, 192);
            this.txtCompanyName.Location = new Point(195, 128);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new Size(442, 28);
            this.txtCompanyName.TabIndex = 3;
            this.txtCompanyName.Text = "---";
            this.txtCompanyName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Location = new Point(31, 133);
            this.label9.Name = "label9";
            this.label9.Size = new Size(158, 19);
            this.label9.TabIndex = 2;
            this.label9.Text = "ชื่อบริษัท :";
            this.label9.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnSetMember
            // 
            btnSetMember.AdjustImageLocation = new Point(0, 0);
            btnSetMember.BtnShape = MyXPButton.emunType.BtnShape.Rectangle;
            btnSetMember.BtnStyle = MyXPButton.emunType.XPStyle.Default;
            btnSetMember.ButtonColorA = Color.FromArgb(192, 255, 192);
            btnSetMember.ButtonColorB = Color.LimeGreen;
            btnSetMember.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnSetMember.ForeColor = Color.Navy;
            btnSetMember.Image = ((Image)(resources.GetObject("btnSetMember.Image")));
            btnSetMember.ImageAlign = ContentAlignment.MiddleLeft;
            btnSetMember.Location = new Point(616, 74);
            btnSetMember.Name = "btnSetMember";
            btnSetMember.Size = new Size(160, 60);
            btnSetMember.TabIndex = 29;
            btnSetMember.Text = "Set Member";
            btnSetMember.UseVisualStyleBackColor = true;
            btnSetMember.Click += new EventHandler(this.btnSetMember_Click);
            // 
            // FormSearchMemberRalteVia
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Lavender;
            this.ClientSize = new Size(780, 639);
            this.Controls.Add(btnSetMember);
            this.Controls.Add(this.lvPrivilege);
            this.Controls.Add(btnSearchMember);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.edtMemberCode);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSearchMemberRalteVia";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Search Member";
            this.Load += new EventHandler(this.FormSearchMember_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The stored connection is used only when a found member is written to the database.
        /// </summary>
        public FormSearchMemberRalteVia(MySqlConnection _conn) {
            InitializeComponent();
            conn = _conn;
        }

        private void FormSearchMember_Load(object sender, EventArgs e) {
            InitialListViewPrivilege();
        }

        /// <summary>
        /// The name column gets whatever width the fixed columns and a 25 px margin leave. For a
        /// 744 px list that is 744 - 420 = 324 px. Columns are added in the same order as the
        /// subitems filled during a search.
        /// </summary>
        private void InitialListViewPrivilege() {
            lvPrivilege.Columns.Add("#", 35, HorizontalAlignment.Center);
            lvPrivilege.Columns.Add("PrivilegeID", 100, HorizontalAlignment.Center);
            lvPrivilege.Columns.Add("PrivilegrName", lvPrivilege.Width - 35 - 100 - 60 - 60 - 140 - 25, HorizontalAlignment.Left);
            lvPrivilege.Columns.Add("Time", 60, HorizontalAlignment.Center);
            lvPrivilege.Columns.Add("Used", 60, HorizontalAlignment.Center);
            lvPrivilege.Columns.Add("Expire", 140, HorizontalAlignment.Center);
            lvPrivilege.View = View.Details;
        }

        /// <summary>
        /// The '\r' check fires on the Enter key, so typing a code and pressing Enter matches
        /// clicking Search.
        /// </summary>
        private void edtMemberCode_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\r') {
                Action_SearchMember();
            }
        }

        private void btnSearchMember_Click(object sender, EventArgs e) {
            Action_SearchMember();
        }

        private void Action_SearchMember() {
            // Whitespace-only codes count as empty and never reach the web service.
            if (edtMemberCode.Text.Trim() == "") {
                ClearMember();
                MessageBox.Show("Warning!...Member code is not found.\r\nPlease check member code.", "Search Member", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                edtMemberCode.Focus();
                return;
            }

            try {
                ClassLibRalteVia.WS_RalteVia.WebService_RalteVia service = new ClassLibRalteVia.WS_RalteVia.WebService_RalteVia();
                // The URL is set on every call from ClassLib, so each lookup uses the address
                // current at that moment.
                service.Url = ClassLib.GetUrlWebService();
                string szResult = service.WS_GetMemberInfo(edtMemberCode.Text.Trim());
                WS_ResultInfo resultInfo = JsonConvert.DeserializeObject<WS_ResultInfo>(szResult);

                // Any iResultID other than 0 is treated as not found. The payload fields are then
                // not read.
                if (resultInfo.iResultID != 0) {
                    ClearMember();
                    MessageBox.Show("Warning!...This member code is not found.\r\nPlease check member code.", "Member not found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    edtMemberCode.Focus();
                    return;
                }

                xOutMemberInfo = JsonConvert.DeserializeObject<clsMemberRalteVia>(resultInfo.szResultData);
                xOutListPrivilege = JsonConvert.DeserializeObject<clsPrivilege[]>(resultInfo.szExtraString);
                // The database update runs before any label is set. If it throws, the catch clears
                // the form and nothing from this reply is shown.
                ClassLib.UpdateDbMemberInfo(conn, xOutMemberInfo);

                txtMemberCode.Text = xOutMemberInfo.szMemberCode;
                txtMemberName.Text = xOutMemberInfo.szMemberName;
                txtMemberGroup.Text = xOutMemberInfo.szMemberType;
                txtCompanyName.Text = xOutMemberInfo.szCompanyName;
                txtMemberPhone.Text = xOutMemberInfo.szMemberPhone;
                txtMemberEmail.Text = xOutMemberInfo.szMemberEmail;
                txtMemberAssignDate.Text = xOutMemberInfo.dtMemberAssignDate.ToString("dd/MM/yyyy");
                txtMemberExpireDate.Text = xOutMemberInfo.dtMemberExpireDate.ToString("dd/MM/yyyy");
                // Points show with thousands grouping and two decimals, so 1234.5 appears as
                // "1,234.50" in a culture that groups with commas.
                txtTotalPoint.Text = xOutMemberInfo.fMemberTotalPoint.ToString("#,0.00");

                // Old rows are removed first so results from a previous search never mix in. The
                // row number is 1-based.
                lvPrivilege.Items.Clear();
                for (int i = 0; i < xOutListPrivilege.Length; i++) {
                    ListViewItem item = new ListViewItem((i + 1).ToString());
                    item.SubItems.Add(xOutListPrivilege[i].szPrivilegeID);
                    item.SubItems.Add(xOutListPrivilege[i].szPrivilegeName);
                    item.SubItems.Add(xOutListPrivilege[i].fPrivilegeTime.ToString("#,0.00"));
                    item.SubItems.Add(xOutListPrivilege[i].fPrivilegeUsed.ToString("#,0.00"));
                    item.SubItems.Add(xOutListPrivilege[i].dtPrivilegeExpireDate.ToString("dd/MM/yyyy"));
                    lvPrivilege.Items.Add(item);
                }
            }
            catch (Exception ex) {
                // A web-service, JSON or database failure all end here. The display is reset and
                // xOutMemberInfo goes back to null, even if it was already assigned.
                ClearMember();
                MessageBox.Show("Error!...Search member has error.\r\n" + ex, "Error Search Member", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                edtMemberCode.Focus();
            }
        }

        private void ClearMember() {
            xOutMemberInfo = null;
            // Labels are set to empty rather than back to the "---" shown at startup.
            txtMemberCode.Text = txtMemberName.Text = txtMemberGroup.Text = txtCompanyName.Text = "";
            txtMemberPhone.Text = txtMemberEmail.Text = txtMemberAssignDate.Text = txtMemberExpireDate.Text = "";
            txtTotalPoint.Text = "";
            lvPrivilege.Items.Clear();
        }

        /// <summary>
        /// Returns OK whether or not a search succeeded, so the caller must check xOutMemberInfo
        /// for null.
        /// </summary>
        private void btnSetMember_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
