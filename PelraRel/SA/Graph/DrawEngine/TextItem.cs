/*
 * Holds one text label's position, id, scale ratio, colours, border flag, string and rectangle as
 * public fields, with a disposal pattern that only suppresses finalization.
 */
using System;



using System.Resources;

using System.Drawing;

using System.Drawing.Drawing2D;

using System.Windows.Forms;



namespace PelraRel.SA.Graph.DrawEngine

{
    public class TextItem : IDisposable

    {



        public Point pt;

        public int id;

        public double textRatio;

        public Color backColor;

        public Color foreColor;

        public bool isBorder;

        public string text;

        public Rectangle rcText;



        /// <summary>
        /// text stays null and rcText stays Rectangle.Empty until the caller assigns them;
        /// textRatio starts at 1.0.
        /// </summary>
        public TextItem()

        {

            pt = Point.Empty;

            textRatio = 1.0;

            id = 0;

            backColor = Color.Black;

            foreColor = Color.White;

            isBorder = false;

        }



        #region IDisposable 成员



        /// <summary>
        /// Dispose() calls this with disposing true; a derived class can override it to release its
        /// own resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)

        {

            if (disposing)

            {

                GC.SuppressFinalize(this);

            }

        }



        public void Dispose()

        {

            Dispose(true);

            GC.SuppressFinalize(this);

        }



        #endregion

    }

}
