/*
 * Provides a button column whose cells carry an Enabled flag that starts as true. The column
 * installs DataGridViewDisableButtonCell as its cell template, so each cell it creates gets the
 * flag. Paint reads the flag: enabled cells use the stock button painting, while disabled cells
 * are drawn by hand as a background, a border, a disabled push button and a grey caption. Clone
 * carries the flag to copied cells, and GetFormattedValue gives null-valued cells the column's
 * NullValue as their caption.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms.VisualStyles;

namespace System.Windows.Forms
{
    //To make the column appear as a button even if the cells are disable, we have to draw the button. 
    public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
    {
        /// <summary>
        /// 构建按键
        /// </summary>
        public DataGridViewDisableButtonColumn()
            : base()
        {
            // The grid clones this template for new rows, which is why Clone has to copy Enabled.
            this.CellTemplate = new DataGridViewDisableButtonCell();
        }
    }

    /// <summary>
    /// 需要绘制按键形状。
    /// </summary>
    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {
        /// <summary>
        /// Only Paint reads this flag; nothing in this class blocks clicks on a disabled cell.
        /// </summary>
        private bool enabledValue;
        public bool Enabled
        {
            get
            {
                return enabledValue;
            }
            set
            {
                enabledValue = value;
            }
        }

        // 重写Clone方法，以确保Enabled属性被复制。
        public override object Clone()
        {
            // base.Clone creates an instance of the cell's own runtime type, so this cast holds.
            DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
            cell.Enabled = this.Enabled;
            return cell;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataGridViewDisableButtonCell()
            : base()
        {
            // New cells start enabled.
            this.enabledValue = true;
        }

        // The caption of a button with no value is its column style's NullValue ("Play", "Edit").
        // Mono's grid formats a null value as an empty string, and its rows' default style (an
        // empty NullValue) hides the column's.
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // Only a null value is replaced; DBNull and other values go through the base
            // formatting.
            if (value == null)
                return this.OwningColumn.DefaultCellStyle.NullValue;
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        /// <summary>
        /// 画网格内容
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            try
            {

            // Each part of the disabled cell is painted only if paintParts requests it.
            if (!enabledValue)
            {
                // 绘制单元格的背景。
                if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
                {
                    SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor);
                    graphics.FillRectangle(cellBackground, cellBounds);
                    cellBackground.Dispose();
                }

                // 绘制单元格的边框。
                if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                {
                    PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
                }

                // 计算绘制按钮区域.
                Rectangle buttonArea = cellBounds;
                // BorderWidths gives the left and top widths in X and Y, and the right and bottom
                // widths in Width and Height. For example, a 100x22 cell with 1-pixel right and
                // bottom borders only yields a 99x21 button at the cell's origin.
                Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
                buttonArea.X += buttonAdjustment.X;
                buttonArea.Y += buttonAdjustment.Y;
                buttonArea.Height -= buttonAdjustment.Height;
                buttonArea.Width -= buttonAdjustment.Width;

                // 绘制disable的按钮.         
                ButtonRenderer.DrawButton(graphics, buttonArea, PushButtonState.Disabled);

                // 绘制disable貌似按钮文字
                if (this.FormattedValue is String)
                {
                    // This reads the FormattedValue property rather than the formattedValue
                    // argument, so it goes through the override above and a null cell still shows
                    // its NullValue caption.
                    TextRenderer.DrawText(graphics, (string)this.FormattedValue,
                        this.DataGridView.Font, buttonArea, SystemColors.GrayText);
                }
            }
            else if (enabledValue)
            {
                // 绘制正常的按键
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value,
                    formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
            }
            catch (Exception ex)
            {

                // A painting error is logged and the cell may be left partly drawn.
                IP_ST2015_Setting_Software.Program.logInfo.Error(ex);
            }
        }
    }
}
