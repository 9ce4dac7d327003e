/*
 * Grid image cell whose value is the name of an image file. Formatting looks the name up in a
 * static cache shared by every cell. On first use the image is loaded from the images folder next
 * to the executable. A value that is not a string, including the 0 given to new rows, formats to
 * null.
 */
using System;
using System.Collections.Generic;
using System.IO; 
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D; 

namespace CommonWin.Forms
{
    public class CustomImageCell : DataGridViewImageCell 
    { 
        /// <summary>
        /// Keyed by file name and static, so each image is loaded at most once and stays in memory
        /// for all cells and grids.
        /// </summary>
        static Dictionary<string, Image> m_dotImages = new Dictionary<string, Image>(); 

        public CustomImageCell() 
        {
            this.ValueType = typeof(int); 
        }

        public static Dictionary<string, Image> Images
        {
            get 
            {
                return m_dotImages;
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return 0;
            }
        }


        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            object returnValue = null;
            // An exact type match is required, so only a string value is looked up.
            if (value != null && value.GetType() == typeof(string))
            {
                LoadImage(value);
                returnValue = m_dotImages[(string)value];
            }

            return returnValue;
        }

        public static void LoadImage(object value)
        {
            if (!m_dotImages.ContainsKey((string)value))
            {
                // For value "dot.png", the path is the executable's folder followed by
                // \images\dot.png. If Image.FromFile throws, nothing is cached.
                string file = Path.GetDirectoryName(Application.ExecutablePath) + @"\images\" + (string)value;
                Image image = Image.FromFile(file);
                m_dotImages[(string)value] = image;
            }
        }
    }
}
