namespace MilaLia.Core.Web {
    
    
    public partial class ScheduleManager {
        
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Visual Component Designer Generated Code
        
        /// <summary>
        /// Required method for Visual Component Designer support - 
        /// do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.Panel2 = new Gizmox.WebGUI.Forms.Panel();
            this.lblDatas = new Gizmox.WebGUI.Forms.Label();
            this.btnDatas = new Gizmox.WebGUI.Forms.Button();
            this.btnHorasExtra = new Gizmox.WebGUI.Forms.Button();
            this.btnExtra = new Gizmox.WebGUI.Forms.Button();
            this.btnCopiar = new Gizmox.WebGUI.Forms.Button();
            this.btnWeekDel = new Gizmox.WebGUI.Forms.Button();
            this.btnAdd = new Gizmox.WebGUI.Forms.Button();
            this.lblTurma = new Gizmox.WebGUI.Forms.Label();
            this.btnWeekAfter = new Gizmox.WebGUI.Forms.Button();
            this.btnWeekBefore = new Gizmox.WebGUI.Forms.Button();
            this.btnTempos = new Gizmox.WebGUI.Forms.Button();
            this.lblSegunda = new Gizmox.WebGUI.Forms.Label();
            this.btnAddEventoSegunda = new Gizmox.WebGUI.Forms.Button();
            this.lblSabado = new Gizmox.WebGUI.Forms.Label();
            this.lblSexta = new Gizmox.WebGUI.Forms.Label();
            this.lblTerca = new Gizmox.WebGUI.Forms.Label();
            this.lblQuinta = new Gizmox.WebGUI.Forms.Label();
            this.lblQuarta = new Gizmox.WebGUI.Forms.Label();
            this.btnAddEventoSabado = new Gizmox.WebGUI.Forms.Button();
            this.btnAddEventoSexta = new Gizmox.WebGUI.Forms.Button();
            this.btnAddEventoQuarta = new Gizmox.WebGUI.Forms.Button();
            this.btnAddEventoQuinta = new Gizmox.WebGUI.Forms.Button();
            this.btnAddEventoTerca = new Gizmox.WebGUI.Forms.Button();
            this.fpnlHeader = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.fpnlSegunda = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.fpnlTerca = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.fpnlQuarta = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.fpnlQuinta = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.fpnlSexta = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.fpnlSabado = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.calendario = new Gizmox.WebGUI.Forms.ScheduleBox();
            this.ToolTip1 = new Gizmox.WebGUI.Forms.ToolTip();
            this.cmCalendario = new Gizmox.WebGUI.Forms.ContextMenu();
            this.cmSource = new Gizmox.WebGUI.Forms.MenuItem();
            this.cmDetalhes = new Gizmox.WebGUI.Forms.MenuItem();
            this.cmEditar = new Gizmox.WebGUI.Forms.MenuItem();
            this.cmEliminar = new Gizmox.WebGUI.Forms.MenuItem();
            this.cmSourceTo = new Gizmox.WebGUI.Forms.MenuItem();
            this.spnlCalendario = new ScrollablePanel();
            this.cmDrop = new Gizmox.WebGUI.Forms.ContextMenu();
            this.cmTarget = new Gizmox.WebGUI.Forms.MenuItem();
            this.Panel2.SuspendLayout();
            this.fpnlHeader.SuspendLayout();
            this.fpnlSegunda.SuspendLayout();
            this.fpnlTerca.SuspendLayout();
            this.fpnlQuarta.SuspendLayout();
            this.fpnlQuinta.SuspendLayout();
            this.fpnlSexta.SuspendLayout();
            this.fpnlSabado.SuspendLayout();
            this.spnlCalendario.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel2
            // 
            this.Panel2.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.Panel2.BackColor = System.Drawing.Color.DarkGray;
            this.Panel2.Controls.Add(this.lblDatas);
            this.Panel2.Controls.Add(this.btnDatas);
            this.Panel2.Controls.Add(this.btnHorasExtra);
            this.Panel2.Controls.Add(this.btnExtra);
            this.Panel2.Controls.Add(this.btnCopiar);
            this.Panel2.Controls.Add(this.btnWeekDel);
            this.Panel2.Controls.Add(this.btnAdd);
            this.Panel2.Controls.Add(this.lblTurma);
            this.Panel2.Controls.Add(this.btnWeekAfter);
            this.Panel2.Controls.Add(this.btnWeekBefore);
            this.Panel2.Controls.Add(this.btnTempos);
            this.Panel2.Location = new System.Drawing.Point(5, 5);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(841, 34);
            this.Panel2.TabIndex = 0;
            // 
            // lblDatas
            // 
            this.lblDatas.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.lblDatas.Click += new System.EventHandler(this.Datas_Click);
            this.lblDatas.Cursor = Gizmox.WebGUI.Forms.Cursors.Hand;
            this.lblDatas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDatas.ForeColor = System.Drawing.Color.Black;
            this.lblDatas.Location = new System.Drawing.Point(250, 7);
            this.lblDatas.Margin = new Gizmox.WebGUI.Forms.Padding(15, 0, 0, 0);
            this.lblDatas.Name = "lblDatas";
            this.lblDatas.Size = new System.Drawing.Size(350, 23);
            this.lblDatas.TabIndex = 0;
            this.lblDatas.Tag = "Semana de {0} a {1}";
            this.lblDatas.Text = "Semana de __-__-____ a __-__-____";
            this.lblDatas.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ToolTip1.SetToolTip(this.lblDatas, "Alterar Semana");
            // 
            // btnDatas
            // 
            this.btnDatas.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.btnDatas.BackColor = System.Drawing.Color.White;
            this.btnDatas.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.Center;
            this.btnDatas.Click += new System.EventHandler(this.Datas_Click);
            this.btnDatas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDatas.ForeColor = System.Drawing.Color.Black;
            this.btnDatas.Location = new System.Drawing.Point(605, 7);
            this.btnDatas.Name = "btnDatas";
            this.btnDatas.Size = new System.Drawing.Size(23, 25);
            this.btnDatas.TabIndex = 1;
            this.btnDatas.Text = "+";
            this.ToolTip1.SetToolTip(this.btnDatas, "Alterar Semana");
            // 
            // btnHorasExtra
            // 
            this.btnHorasExtra.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.btnHorasExtra.BackColor = System.Drawing.Color.White;
            this.btnHorasExtra.Click += new System.EventHandler(this.HorasExtra_Click);
            this.btnHorasExtra.CustomTemplate = "BtSoTexto";
            this.btnHorasExtra.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHorasExtra.ForeColor = System.Drawing.Color.Black;
            this.btnHorasExtra.Location = new System.Drawing.Point(631, 7);
            this.btnHorasExtra.Name = "btnHorasExtra";
            this.btnHorasExtra.Size = new System.Drawing.Size(24, 25);
            this.btnHorasExtra.TabIndex = 1;
            this.btnHorasExtra.Text = "HE";
            this.ToolTip1.SetToolTip(this.btnHorasExtra, "Horas extra");
            this.btnHorasExtra.Visible = false;
            // 
            // btnExtra
            // 
            this.btnExtra.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.btnExtra.BackColor = System.Drawing.Color.White;
            this.btnExtra.Click += new System.EventHandler(this.Extra_Click);
            this.btnExtra.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExtra.ForeColor = System.Drawing.Color.Black;
            this.btnExtra.Location = new System.Drawing.Point(659, 7);
            this.btnExtra.Name = "btnExtra";
            this.btnExtra.Size = new System.Drawing.Size(80, 25);
            this.btnExtra.TabIndex = 1;
            this.btnExtra.Text = "Aulas extra";
            this.ToolTip1.SetToolTip(this.btnExtra, "Aulas extra");
            this.btnExtra.Visible = false;
            // 
            // btnCopiar
            // 
            this.btnCopiar.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.btnCopiar.BackColor = System.Drawing.Color.White;
            this.btnCopiar.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.Center;
            this.btnCopiar.Click += new System.EventHandler(this.btnCopiar_Click);
            this.btnCopiar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopiar.ForeColor = System.Drawing.Color.Black;
            this.btnCopiar.Location = new System.Drawing.Point(788, 6);
            this.btnCopiar.Name = "btnCopiar";
            this.btnCopiar.Size = new System.Drawing.Size(23, 25);
            this.btnCopiar.TabIndex = 1;
            this.btnCopiar.Text = "C";
            this.ToolTip1.SetToolTip(this.btnCopiar, "Copiar horário atual até ao final do Ano Letivo");
            // 
            // btnWeekDel
            // 
            this.btnWeekDel.BackColor = System.Drawing.Color.White;
            this.btnWeekDel.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.Center;
            this.btnWeekDel.Click += new System.EventHandler(this.btnWeekDel_Click);
            this.btnWeekDel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWeekDel.ForeColor = System.Drawing.Color.Black;
            this.btnWeekDel.Location = new System.Drawing.Point(38, 6);
            this.btnWeekDel.Name = "btnWeekDel";
            this.btnWeekDel.Size = new System.Drawing.Size(23, 25);
            this.btnWeekDel.TabIndex = 0;
            this.btnWeekDel.Text = "X";
            this.ToolTip1.SetToolTip(this.btnWeekDel, "Apagar dias inteiros");
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.btnAdd.BackColor = System.Drawing.Color.White;
            this.btnAdd.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.Center;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.ForeColor = System.Drawing.Color.Black;
            this.btnAdd.Location = new System.Drawing.Point(763, 6);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(23, 25);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "+";
            this.ToolTip1.SetToolTip(this.btnAdd, "Adicionar evento");
            // 
            // lblTurma
            // 
            this.lblTurma.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTurma.ForeColor = System.Drawing.Color.Black;
            this.lblTurma.Location = new System.Drawing.Point(75, 7);
            this.lblTurma.Name = "lblTurma";
            this.lblTurma.Size = new System.Drawing.Size(150, 23);
            this.lblTurma.TabIndex = 5;
            this.lblTurma.Text = "__";
            this.lblTurma.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnWeekAfter
            // 
            this.btnWeekAfter.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.btnWeekAfter.BackColor = System.Drawing.Color.White;
            this.btnWeekAfter.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.Center;
            this.btnWeekAfter.Click += new System.EventHandler(this.btnWeekAfter_Click);
            this.btnWeekAfter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWeekAfter.ForeColor = System.Drawing.Color.Black;
            this.btnWeekAfter.Location = new System.Drawing.Point(813, 6);
            this.btnWeekAfter.Name = "btnWeekAfter";
            this.btnWeekAfter.Size = new System.Drawing.Size(23, 25);
            this.btnWeekAfter.TabIndex = 1;
            this.btnWeekAfter.Text = "»";
            this.ToolTip1.SetToolTip(this.btnWeekAfter, "Semana Seguinte");
            // 
            // btnWeekBefore
            // 
            this.btnWeekBefore.BackColor = System.Drawing.Color.White;
            this.btnWeekBefore.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.Center;
            this.btnWeekBefore.Click += new System.EventHandler(this.btnWeekBefore_Click);
            this.btnWeekBefore.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWeekBefore.ForeColor = System.Drawing.Color.Black;
            this.btnWeekBefore.Location = new System.Drawing.Point(13, 6);
            this.btnWeekBefore.Name = "btnWeekBefore";
            this.btnWeekBefore.Size = new System.Drawing.Size(23, 25);
            this.btnWeekBefore.TabIndex = 0;
            this.btnWeekBefore.Text = "«";
            this.ToolTip1.SetToolTip(this.btnWeekBefore, "Semana Anterior");
            // 
            // btnTempos
            // 
            this.btnTempos.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.btnTempos.BackColor = System.Drawing.Color.White;
            this.btnTempos.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.Center;
            this.btnTempos.Click += new System.EventHandler(this.btnTempos_Click);
            this.btnTempos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTempos.ForeColor = System.Drawing.Color.Black;
            this.btnTempos.Location = new System.Drawing.Point(730, 6);
            this.btnTempos.Name = "btnTempos";
            this.btnTempos.Size = new System.Drawing.Size(23, 25);
            this.btnTempos.TabIndex = 0;
            this.btnTempos.Text = "T";
            this.ToolTip1.SetToolTip(this.btnTempos, "Editar tempos letivos");
            // 
            // lblSegunda
            // 
            this.lblSegunda.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.lblSegunda.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSegunda.ForeColor = System.Drawing.Color.Black;
            this.lblSegunda.Location = new System.Drawing.Point(35, 0);
            this.lblSegunda.Name = "lblSegunda";
            this.lblSegunda.Size = new System.Drawing.Size(58, 25);
            this.lblSegunda.TabIndex = 0;
            this.lblSegunda.Text = "...";
            this.lblSegunda.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAddEventoSegunda
            // 
            this.btnAddEventoSegunda.BackColor = System.Drawing.Color.White;
            this.btnAddEventoSegunda.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.Center;
            this.btnAddEventoSegunda.Click += new System.EventHandler(this.btnAddEvento_Click);
            this.btnAddEventoSegunda.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddEventoSegunda.ForeColor = System.Drawing.Color.Black;
            this.btnAddEventoSegunda.Location = new System.Drawing.Point(93, 0);
            this.btnAddEventoSegunda.Name = "btnAddEventoSegunda";
            this.btnAddEventoSegunda.Size = new System.Drawing.Size(23, 25);
            this.btnAddEventoSegunda.TabIndex = 1;
            this.btnAddEventoSegunda.Text = "+";
            // 
            // lblSabado
            // 
            this.lblSabado.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.lblSabado.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSabado.ForeColor = System.Drawing.Color.Black;
            this.lblSabado.Location = new System.Drawing.Point(20, 0);
            this.lblSabado.Name = "lblSabado";
            this.lblSabado.Size = new System.Drawing.Size(73, 25);
            this.lblSabado.TabIndex = 0;
            this.lblSabado.Text = "...";
            this.lblSabado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSexta
            // 
            this.lblSexta.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.lblSexta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSexta.ForeColor = System.Drawing.Color.Black;
            this.lblSexta.Location = new System.Drawing.Point(20, 0);
            this.lblSexta.Name = "lblSexta";
            this.lblSexta.Size = new System.Drawing.Size(73, 25);
            this.lblSexta.TabIndex = 0;
            this.lblSexta.Text = "...";
            this.lblSexta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTerca
            // 
            this.lblTerca.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.lblTerca.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTerca.ForeColor = System.Drawing.Color.Black;
            this.lblTerca.Location = new System.Drawing.Point(17, 0);
            this.lblTerca.Name = "lblTerca";
            this.lblTerca.Size = new System.Drawing.Size(76, 25);
            this.lblTerca.TabIndex = 0;
            this.lblTerca.Text = "...";
            this.lblTerca.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblQuinta
            // 
            this.lblQuinta.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.lblQuinta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuinta.ForeColor = System.Drawing.Color.Black;
            this.lblQuinta.Location = new System.Drawing.Point(20, 0);
            this.lblQuinta.Name = "lblQuinta";
            this.lblQuinta.Size = new System.Drawing.Size(73, 25);
            this.lblQuinta.TabIndex = 0;
            this.lblQuinta.Text = "...";
            this.lblQuinta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblQuarta
            // 
            this.lblQuarta.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.lblQuarta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuarta.ForeColor = System.Drawing.Color.Black;
            this.lblQuarta.Location = new System.Drawing.Point(38, 0);
            this.lblQuarta.Name = "lblQuarta";
            this.lblQuarta.Size = new System.Drawing.Size(55, 25);
            this.lblQuarta.TabIndex = 0;
            this.lblQuarta.Text = "...";
            this.lblQuarta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAddEventoSabado
            // 
            this.btnAddEventoSabado.BackColor = System.Drawing.Color.White;
            this.btnAddEventoSabado.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.Center;
            this.btnAddEventoSabado.Click += new System.EventHandler(this.btnAddEvento_Click);
            this.btnAddEventoSabado.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddEventoSabado.ForeColor = System.Drawing.Color.Black;
            this.btnAddEventoSabado.Location = new System.Drawing.Point(93, 0);
            this.btnAddEventoSabado.Name = "btnAddEventoSabado";
            this.btnAddEventoSabado.Size = new System.Drawing.Size(23, 25);
            this.btnAddEventoSabado.TabIndex = 1;
            this.btnAddEventoSabado.Text = "+";
            // 
            // btnAddEventoSexta
            // 
            this.btnAddEventoSexta.BackColor = System.Drawing.Color.White;
            this.btnAddEventoSexta.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.Center;
            this.btnAddEventoSexta.Click += new System.EventHandler(this.btnAddEvento_Click);
            this.btnAddEventoSexta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddEventoSexta.ForeColor = System.Drawing.Color.Black;
            this.btnAddEventoSexta.Location = new System.Drawing.Point(93, 0);
            this.btnAddEventoSexta.Name = "btnAddEventoSexta";
            this.btnAddEventoSexta.Size = new System.Drawing.Size(23, 25);
            this.btnAddEventoSexta.TabIndex = 1;
            this.btnAddEventoSexta.Text = "+";
            // 
            // btnAddEventoQuarta
            // 
            this.btnAddEventoQuarta.BackColor = System.Drawing.Color.White;
            this.btnAddEventoQuarta.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.Center;
            this.btnAddEventoQuarta.Click += new System.EventHandler(this.btnAddEvento_Click);
            this.btnAddEventoQuarta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddEventoQuarta.ForeColor = System.Drawing.Color.Black;
            this.btnAddEventoQuarta.Location = new System.Drawing.Point(93, 0);
            this.btnAddEventoQuarta.Name = "btnAddEventoQuarta";
            this.btnAddEventoQuarta.Size = new System.Drawing.Size(23, 25);
            this.btnAddEventoQuarta.TabIndex = 1;
            this.btnAddEventoQuarta.Text = "+";
            // 
            // btnAddEventoQuinta
            // 
            this.btnAddEventoQuinta.BackColor = System.Drawing.Color.White;
            this.btnAddEventoQuinta.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.Center;
            this.btnAddEventoQuinta.Click += new System.EventHandler(this.btnAddEvento_Click);
            this.btnAddEventoQuinta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddEventoQuinta.ForeColor = System.Drawing.Color.Black;
            this.btnAddEventoQuinta.Location = new System.Drawing.Point(93, 0);
            this.btnAddEventoQuinta.Name = "btnAddEventoQuinta";
            this.btnAddEventoQuinta.Size = new System.Drawing.Size(23, 25);
            this.btnAddEventoQuinta.TabIndex = 1;
            this.btnAddEventoQuinta.Text = "+";
            // 
            // btnAddEventoTerca
            // 
            this.btnAddEventoTerca.BackColor = System.Drawing.Color.White;
            this.btnAddEventoTerca.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.Center;
            this.btnAddEventoTerca.Click += new System.EventHandler(this.btnAddEvento_Click);
            this.btnAddEventoTerca.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddEventoTerca.ForeColor = System.Drawing.Color.Black;
            this.btnAddEventoTerca.Location = new System.Drawing.Point(93, 0);
            this.btnAddEventoTerca.Name = "btnAddEventoTerca";
            this.btnAddEventoTerca.Size = new System.Drawing.Size(23, 25);
            this.btnAddEventoTerca.TabIndex = 1;
            this.btnAddEventoTerca.Text = "+";
            // 
            // fpnlHeader
            // 
            this.fpnlHeader.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.fpnlHeader.BackColor = System.Drawing.Color.White;
            this.fpnlHeader.BorderColor = new Gizmox.WebGUI.Forms.BorderColor(System.Drawing.Color.White);
            this.fpnlHeader.Controls.Add(this.fpnlSegunda);
            this.fpnlHeader.Controls.Add(this.fpnlTerca);
            this.fpnlHeader.Controls.Add(this.fpnlQuarta);
            this.fpnlHeader.Controls.Add(this.fpnlQuinta);
            this.fpnlHeader.Controls.Add(this.fpnlSexta);
            this.fpnlHeader.Controls.Add(this.fpnlSabado);
            this.fpnlHeader.Location = new System.Drawing.Point(5, 45);
            this.fpnlHeader.Name = "fpnlHeader";
            this.fpnlHeader.Size = new System.Drawing.Size(825, 35);
            this.fpnlHeader.TabIndex = 0;
            this.fpnlHeader.WrapContents = false;
            // 
            // fpnlSegunda
            // 
            this.fpnlSegunda.Controls.Add(this.btnAddEventoSegunda);
            this.fpnlSegunda.Controls.Add(this.lblSegunda);
            this.fpnlSegunda.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.RightToLeft;
            this.fpnlSegunda.Location = new System.Drawing.Point(_wHour, 0);
            this.fpnlSegunda.Margin = new Gizmox.WebGUI.Forms.Padding(_wHour, 0, 0, 0);
            this.fpnlSegunda.Name = "fpnlSegunda";
            this.fpnlSegunda.Size = new System.Drawing.Size(116, 35);
            this.fpnlSegunda.TabIndex = 0;
            // 
            // fpnlTerca
            // 
            this.fpnlTerca.Controls.Add(this.btnAddEventoTerca);
            this.fpnlTerca.Controls.Add(this.lblTerca);
            this.fpnlTerca.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.RightToLeft;
            this.fpnlTerca.Location = new System.Drawing.Point(170, 0);
            this.fpnlTerca.Margin = new Gizmox.WebGUI.Forms.Padding(7, 0, 0, 0);
            this.fpnlTerca.Name = "fpnlTerca";
            this.fpnlTerca.Size = new System.Drawing.Size(116, 35);
            this.fpnlTerca.TabIndex = 0;
            // 
            // fpnlQuarta
            // 
            this.fpnlQuarta.Controls.Add(this.btnAddEventoQuarta);
            this.fpnlQuarta.Controls.Add(this.lblQuarta);
            this.fpnlQuarta.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.RightToLeft;
            this.fpnlQuarta.Location = new System.Drawing.Point(293, 0);
            this.fpnlQuarta.Margin = new Gizmox.WebGUI.Forms.Padding(7, 0, 0, 0);
            this.fpnlQuarta.Name = "fpnlQuarta";
            this.fpnlQuarta.Size = new System.Drawing.Size(116, 35);
            this.fpnlQuarta.TabIndex = 0;
            // 
            // fpnlQuinta
            // 
            this.fpnlQuinta.Controls.Add(this.btnAddEventoQuinta);
            this.fpnlQuinta.Controls.Add(this.lblQuinta);
            this.fpnlQuinta.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.RightToLeft;
            this.fpnlQuinta.Location = new System.Drawing.Point(416, 0);
            this.fpnlQuinta.Margin = new Gizmox.WebGUI.Forms.Padding(7, 0, 0, 0);
            this.fpnlQuinta.Name = "fpnlQuinta";
            this.fpnlQuinta.Size = new System.Drawing.Size(116, 35);
            this.fpnlQuinta.TabIndex = 0;
            // 
            // fpnlSexta
            // 
            this.fpnlSexta.Controls.Add(this.btnAddEventoSexta);
            this.fpnlSexta.Controls.Add(this.lblSexta);
            this.fpnlSexta.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.RightToLeft;
            this.fpnlSexta.Location = new System.Drawing.Point(539, 0);
            this.fpnlSexta.Margin = new Gizmox.WebGUI.Forms.Padding(7, 0, 0, 0);
            this.fpnlSexta.Name = "fpnlSexta";
            this.fpnlSexta.Size = new System.Drawing.Size(116, 35);
            this.fpnlSexta.TabIndex = 0;
            // 
            // fpnlSabado
            // 
            this.fpnlSabado.Controls.Add(this.btnAddEventoSabado);
            this.fpnlSabado.Controls.Add(this.lblSabado);
            this.fpnlSabado.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.RightToLeft;
            this.fpnlSabado.Location = new System.Drawing.Point(662, 0);
            this.fpnlSabado.Margin = new Gizmox.WebGUI.Forms.Padding(7, 0, 0, 0);
            this.fpnlSabado.Name = "fpnlSabado";
            this.fpnlSabado.Size = new System.Drawing.Size(116, 35);
            this.fpnlSabado.TabIndex = 0;
            // 
            // calendario
            // 
            this.calendario.DisplayMonthHeader = false;
            this.calendario.MenuClick += new Gizmox.WebGUI.Forms.MenuEventHandler(this.calendario_MenuClick);
            this.calendario.EventClick += new Gizmox.WebGUI.Forms.ScheduleBox.ScheduleBoxEventHandler(this.calendario_EventClick);
            this.calendario.EventDoubleClick += new Gizmox.WebGUI.Forms.ScheduleBox.ScheduleBoxEventHandler(this.calendario_EventDoubleClick);
            this.calendario.FirstDate = new System.DateTime(2012, 10, 30, 11, 41, 31, 507);
            this.calendario.FirstDayOfWeek = Gizmox.WebGUI.Forms.Day.Monday;
            this.calendario.HourFormat = Gizmox.WebGUI.Forms.ScheduleBoxHourFormat.TwentyFourHour;
            this.calendario.Location = new System.Drawing.Point(0, 0);
            this.calendario.Name = "calendario";
            this.calendario.Size = new System.Drawing.Size(955, 1030);
            this.calendario.TabIndex = 0;
            this.calendario.View = Gizmox.WebGUI.Forms.ScheduleBoxView.WorkWeek;
            this.calendario.WorkEndHour = 22;
            this.calendario.WorkStartHour = 8;
            // 
            // cmCalendario
            // 
            this.cmCalendario.MenuItems.AddRange(new Gizmox.WebGUI.Forms.MenuItem[] {
                        this.cmSource,
                        this.cmDetalhes,
                        this.cmEditar,
                        this.cmEliminar,
                        this.cmSourceTo});
            // 
            // cmSource
            // 
            this.cmSource.Index = 0;
            this.cmSource.Text = "Permuta";
            // 
            // cmDetalhes
            // 
            this.cmDetalhes.Index = 1;
            this.cmDetalhes.Text = "Detalhes";
            // 
            // cmEditar
            // 
            this.cmEditar.Index = 2;
            this.cmEditar.Text = "Editar";
            // 
            // cmEliminar
            // 
            this.cmEliminar.Index = 3;
            this.cmEliminar.Text = "Eliminar";
            // 
            // cmSourceTo
            // 
            this.cmSourceTo.Index = 4;
            this.cmSourceTo.Text = "Permutar para...";
            // 
            // spnlCalendario
            // 
            this.spnlCalendario.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom) | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.spnlCalendario.AutoScroll = true;
            this.spnlCalendario.Controls.Add(this.calendario);
            this.spnlCalendario.HorizontalScrollVisible = false;
            this.spnlCalendario.Location = new System.Drawing.Point(5, 60);
            this.spnlCalendario.Name = "spnlCalendario";
            this.spnlCalendario.Size = new System.Drawing.Size(841, 290);
            this.spnlCalendario.TabIndex = 2;
            this.spnlCalendario.VerticalScrollVisible = true;
            // 
            // cmDrop
            // 
            this.cmDrop.MenuItems.AddRange(new Gizmox.WebGUI.Forms.MenuItem[] {
                        this.cmTarget});
            // 
            // cmTarget
            // 
            this.cmTarget.Index = 0;
            this.cmTarget.Text = "Permutar";
            // 
            // ScheduleManager
            // 
            this.Controls.Add(this.fpnlHeader);
            this.Controls.Add(this.spnlCalendario);
            this.Controls.Add(this.Panel2);
            this.Disposed += new System.EventHandler(this.MenuHorario_Disposed);
            this.Load += new System.EventHandler(this.MenuHorario_Load);
            this.Size = new System.Drawing.Size(851, 357);
            this.Panel2.ResumeLayout(false);
            this.fpnlHeader.ResumeLayout(false);
            this.fpnlSegunda.ResumeLayout(false);
            this.fpnlTerca.ResumeLayout(false);
            this.fpnlQuarta.ResumeLayout(false);
            this.fpnlQuinta.ResumeLayout(false);
            this.fpnlSexta.ResumeLayout(false);
            this.fpnlSabado.ResumeLayout(false);
            this.spnlCalendario.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        #region Fields
        private Gizmox.WebGUI.Forms.ScheduleBox calendario;
        
        private ScrollablePanel spnlCalendario;
        
        private Gizmox.WebGUI.Forms.FlowLayoutPanel fpnlHeader;
        
        private Gizmox.WebGUI.Forms.Button btnAddEventoSegunda;
        
        private Gizmox.WebGUI.Forms.Button btnAddEventoTerca;
        
        private Gizmox.WebGUI.Forms.Button btnAddEventoQuarta;
        
        private Gizmox.WebGUI.Forms.Button btnAddEventoQuinta;
        
        private Gizmox.WebGUI.Forms.Button btnAddEventoSexta;
        
        private Gizmox.WebGUI.Forms.Button btnAddEventoSabado;
        
        private Gizmox.WebGUI.Forms.Button btnWeekAfter;
        
        private Gizmox.WebGUI.Forms.Button btnWeekBefore;
        
        private Gizmox.WebGUI.Forms.Button btnWeekDel;
        
        private Gizmox.WebGUI.Forms.Button btnCopiar;
        
        private Gizmox.WebGUI.Forms.Button btnAdd;
        
        private Gizmox.WebGUI.Forms.Button btnTempos;
        
        private Gizmox.WebGUI.Forms.Button btnDatas;
        
        private Gizmox.WebGUI.Forms.Button btnExtra;
        
        private Gizmox.WebGUI.Forms.Button btnHorasExtra;
        
        private Gizmox.WebGUI.Forms.Label lblSegunda;
        
        private Gizmox.WebGUI.Forms.Label lblTerca;
        
        private Gizmox.WebGUI.Forms.Label lblQuarta;
        
        private Gizmox.WebGUI.Forms.Label lblQuinta;
        
        private Gizmox.WebGUI.Forms.Label lblSexta;
        
        private Gizmox.WebGUI.Forms.Label lblSabado;
        
        private Gizmox.WebGUI.Forms.Label lblTurma;
        
        private Gizmox.WebGUI.Forms.Label lblDatas;
        
        private Gizmox.WebGUI.Forms.FlowLayoutPanel fpnlSegunda;
        
        private Gizmox.WebGUI.Forms.FlowLayoutPanel fpnlTerca;
        
        private Gizmox.WebGUI.Forms.FlowLayoutPanel fpnlQuarta;
        
        private Gizmox.WebGUI.Forms.FlowLayoutPanel fpnlQuinta;
        
        private Gizmox.WebGUI.Forms.FlowLayoutPanel fpnlSexta;
        
        private Gizmox.WebGUI.Forms.FlowLayoutPanel fpnlSabado;
        
        private Gizmox.WebGUI.Forms.MenuItem cmEditar;
        
        private Gizmox.WebGUI.Forms.MenuItem cmEliminar;
        
        private Gizmox.WebGUI.Forms.MenuItem cmTarget;
        
        private Gizmox.WebGUI.Forms.MenuItem cmSource;
        
        private Gizmox.WebGUI.Forms.MenuItem cmDetalhes;
        
        private Gizmox.WebGUI.Forms.MenuItem cmSourceTo;
        
        private Gizmox.WebGUI.Forms.ContextMenu cmCalendario;
        
        private Gizmox.WebGUI.Forms.ContextMenu cmDrop;
        
        private Gizmox.WebGUI.Forms.ToolTip ToolTip1;
        
        private Gizmox.WebGUI.Forms.Panel Panel2;
        #endregion
        #endregion
    }
}
