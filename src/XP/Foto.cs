/*
 * Photo control made of one bordered picture box docked at the top with its image stretched. The
 * caller sets FotoParaControlo and then calls MostraFoto: a null handle hides the box, and any
 * other handle shows it as the image. Double-clicks on the picture are raised again as DuploClick,
 * and Dispose detaches that handler.
 */
using System;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using System.Drawing;

namespace MilaLia.Core.Web.XP
{
    public class Foto : UserControl
    {
        /// <summary>
        /// The property has no public getter, and setting it does not change the display until
        /// MostraFoto is called.
        /// </summary>
        public ResourceHandle FotoParaControlo { private get; set; }
        private PictureBox PictFoto;
        public event EventHandler DuploClick;

        /// <summary>
        /// Mostra a foto que foi chamada
        /// </summary>
        public void MostraFoto()
        {
            if (FotoParaControlo == null)
            {
                PictFoto.Visible = false;
            }
            else
            {
                PictFoto.Visible = true;
                PictFoto.Image = FotoParaControlo;
            }
            
        }

        private void OnDuploClick(object sender, EventArgs e)
        {
            // The picture box is passed on as sender with a new EventArgs; with no subscribers
            // nothing happens.
            if (DuploClick != null)
                DuploClick(sender, new EventArgs());
        }
        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Foto()
        {
            SuspendLayout();
            // 
            // PictFoto
            // 
            PictFoto = new Gizmox.WebGUI.Forms.PictureBox();

            PictFoto.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            // Docked at the top, the picture fills the control's width at its own height.
            PictFoto.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            PictFoto.Location = new System.Drawing.Point(0, 0);
            PictFoto.Name = "PictFoto";
            PictFoto.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.StretchImage;
            PictFoto.TabIndex = 0;

            PictFoto.DoubleClick += new EventHandler(this.OnDuploClick);
            // 
            // Foto
            // 
            Controls.Add(PictFoto);
            // The control is given a fixed 99 by 111 size.
            this.Size = new System.Drawing.Size(99, 111);
            this.ClientSize = new System.Drawing.Size(99, 111);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // A new delegate for the same method and target equals the one added, so this removes
            // it; it runs whether or not disposing is true.
            PictFoto.DoubleClick -= new EventHandler(this.OnDuploClick);

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
