/*
 * Renders one character with GDI+ into an 8x16 bitmap and turns it into 16 bytes of dot-matrix
 * data. The drawing offset, font size and last pixel string live in one CenterMatric held by the
 * instance. getMatricBytes renders, reads the pixels into a 16x8 grid, and re-renders while
 * getMatrixBottomRightState shifts the offset because the glyph leaves blank space at the right,
 * the bottom or the top. Under one row and column pattern it switches to a smaller font, then
 * packs the grid with makeModeTable. The state is never reset, so shifts and the font change from
 * one call carry into the next call on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using NLogAPP;

namespace ZenteNia
{
    public class CharMatricCenter
    {
        /// <summary>
        /// Holds the drawing origin (X, Y), the font size as text, the last rendered pixel string,
        /// and flags that record which vertical moves were already made.
        /// </summary>
        internal class CenterMatric
        {
            public bool NeedRightMove = false;
            public bool NeedLeftMove = false;
            public bool NeedTopMove = false;
            public bool NeedBottomMove = false;
            public float X = -2;
            public float Y = -3;
            public string Data = "";
            public string fontsize = "7";
        }

        CenterMatric CM = null;
        /// <summary>
        /// Sets the same starting origin of (-2, -3) as the field initializers.
        /// </summary>
        public CharMatricCenter()
        {
            CM = new CenterMatric();
            CM.X = -2;
            CM.Y = -3;
        }

        private void getMatricString(String FontName, string charstr)
        {
            try
            {
                using (Font font = new Font(FontName, float.Parse(CM.fontsize), FontStyle.Regular, GraphicsUnit.Point))
                using (Bitmap bmp = new Bitmap(8, 16))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // The white fill makes every pixel the glyph does not cover read as bright, so
                    // it becomes "0".
                    g.FillRectangle(Brushes.White, new Rectangle() { X = 0, Y = 0, Height = 16, Width = 8 });
                    g.DrawString(charstr, font, Brushes.Black, new PointF() { X = CM.X, Y = CM.Y });
                    // Index a maps to column a % 8 and row a / 8, so the 128 entries run row by
                    // row; for example a = 13 is column 5 of row 1. A pixel with brightness of 0.5
                    // or less is written as "1".
                    CM.Data = string.Join(",", Enumerable.Range(0, 128).Select(a => new { X = a % 8, Y = a / 8 }).Select(x => (bmp.GetPixel(x.X, x.Y).GetBrightness() > 0.5 ? "0" : "1")));
                }
            }
            catch (Exception ex)
            {
                // If rendering fails, CM.Data keeps the previous string, and the caller parses
                // that instead.
                LogApp.Instance.logger.Error(ex.Message);
            }
        }
        /// <summary>
        /// Returns 16 bytes for the character, or null when the pixel string cannot be parsed or
        /// anything throws.
        /// </summary>
        public byte[] getMatricBytes(String FontName, string vchar)
        {
            try
            {  
                getMatricString(FontName, vchar);
                var mask = getMatrix8x16(CM.Data);
                if (mask != null)
                {
                    // Each true result has already moved CM.X or CM.Y, so the character is drawn
                    // again at the new origin and re-read.
                    while (getMatrixBottomRightState(mask))
                    {
                        getMatricString(FontName, vchar);
                        mask = getMatrix8x16(CM.Data);
                    }
                    int columncount = 0;
                    var vmask = getColumnToLine(mask);
                    if (vmask != null)
                    {
                        for (int i = 7; i >= 0; i--)
                        {
                            // Counts columns that hold exactly two dark pixels.
                            if (vmask[i].Where(num => num > 0).Count() == 2)
                                columncount++;
                        }
                        int linecount = 0;
                        for (int i = 0; i <= 15; i++)
                        {
                            // Counts rows that hold exactly one dark pixel.
                            if (mask[i].Where(num => num == 1).Count() == 1)
                                linecount++;
                        }
                        // With exactly one such column and twelve such rows, the character is
                        // redrawn at size 6 from origin (2, -2). These values stay in CM for later
                        // calls.
                        if (columncount == 1 && linecount == 12)
                        {
                            CM.fontsize = "6";
                            CM.X = 2;
                            CM.Y = -2;
                            getMatricString(FontName, vchar);
                        }
                        return makeModeTable(CM.Data).ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The character at index i sets bit i, so the first character is the least significant
        /// bit: "11000000" gives 0x03 and "10000001" gives 0x81. A string shorter than 8 throws
        /// inside the loop and gives 0.
        /// </summary>
        private byte getReverseByte(string data)
        {
            try
            {
                byte bit = 0x01;
                byte value = 0;
                for (int i = 7; i >= 0; i--)
                {
                    if (data.Substring(i, 1) == "1")
                        value |= (byte)(bit << i);
                }
                return value;
            }
            catch
            {
                return 0;
            }
        }


        /// <summary>
        /// Bytes 0 to 7 are the columns of rows 0 to 7 and bytes 8 to 15 the columns of rows 8 to
        /// 15, with the top row of each band in bit 0. A dark pixel at row 3, column 5 sets bit 3
        /// of byte 5; one at row 10, column 2 sets bit 2 of byte 10.
        /// </summary>
        private List<byte> makeModeTable(string data)
        {
            try
            {
                var mask = getMatrix8x16(data);
                if (mask != null)
                {
                    List<byte> bytes = new List<byte>();
                    string str = "";
                    for (int j = 0; j < 2; j++)
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            for (int x = 0; x < 8; x++)
                            {
                                str += mask[j * 8 + x][i];
                            }
                            bytes.Add(getReverseByte(str));
                            str = "";
                        }
                    }
                    return bytes;
                }
                else
                    return null;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Moves the origin when the glyph leaves blank space and returns true if it moved
        /// anything. A fully blank grid returns false, so the caller's loop stops.
        /// </summary>
        private bool getMatrixBottomRightState(int[][] mask)
        {
            try
            {
                bool Needreadjust = false;
                int linecount = 0;
                int columncount = 0;
                //计算底部
                for (int i = 15; i >= 0; i--)
                {
                    // Counts empty rows upward from the bottom until the first row with ink.
                    if (mask[i].Where(num => num > 0).Count() == 0)
                        linecount++;
                    else
                        break;
                }
                if (linecount == 16)
                    return false;

                var vmask = getColumnToLine(mask);
                //计算右下角水平线
                for (int i = 7; i >= 0; i--)
                {
                    if (vmask[i].Where(num => num > 0).Count() == 0)
                        columncount++;
                    else
                        break;
                }
                // At least three blank columns on the right move X right by columncount / 3 with
                // integer division; for example 4 blank columns add 1.
                if (columncount >= 3)
                {
                    // X goes through int.Parse of its text form, so it must hold a whole number.
                    // It starts whole and only whole steps are added; a fractional value would
                    // throw and return false, which ends the caller's loop.
                    CM.X = Convert.ToSingle((int.Parse(CM.X.ToString()) + columncount / 3).ToString());
                    CM.NeedRightMove = true;
                    Needreadjust = true;
                }
                // At least two blank rows at the bottom move Y down by linecount / 2; for example
                // 5 blank rows add 2.
                if (linecount >= 2)
                {
                    CM.Y = Convert.ToSingle((int.Parse(CM.Y.ToString()) + linecount / 2).ToString());
                    CM.NeedBottomMove = true;
                    Needreadjust = true;
                }

                // The upward check runs only when the glyph touches the bottom row and no vertical
                // move has been made yet. Because both flags stay set, Y moves up at most once per
                // instance, and never after a downward move.
                if (linecount == 0 && CM.NeedBottomMove == false && CM.NeedTopMove == false)
                {
                    //计算顶部
                    int toptag = 0;
                    for (int i = 0; i <= 15; i++)
                    {
                        if (mask[i].Where(num => num > 0).Count() == 0)
                            toptag++;
                        else
                            break;
                    }
                    if (toptag >= 2)
                    {
                        // Blank rows at the top, for example 3, move Y up by toptag / 2, here 1.
                        CM.Y = Convert.ToSingle((int.Parse(CM.Y.ToString()) - toptag / 2).ToString());
                        CM.NeedTopMove = true;
                        Needreadjust = true;
                    }
                }
                return Needreadjust;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Turns the 16 rows of 8 into 8 columns of 16, so vmask[i] lists column i from top to
        /// bottom. A malformed grid gives null.
        /// </summary>
        private int[][] getColumnToLine(int[][] mask)
        {
            try
            {
                int[][] vmask = new int[8][];

                for (int i = 0; i < 8; i++)
                {
                    vmask[i] = new int[16];
                    for (int j = 0; j < 16; j++)
                    {
                        vmask[i][j] = mask[j][i];
                    }
                }
                return vmask;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Splits the comma string into 16 rows of 8 integers in row order. Fewer than 128 entries
        /// or a non-numeric entry gives null; extra entries are ignored.
        /// </summary>
        private int[][] getMatrix8x16(string data)
        {
            try
            {
                var strmatric = data.Split(',');
                int[][] mask = new int[16][];
                for (int j = 0; j < 16; j++)
                {
                    mask[j] = new int[8];
                    for (int i = 0; i < 8; i++)
                    {
                        mask[j][i] = int.Parse(strmatric[j * 8 + i]);
                    }
                }
                return mask;
            }
            catch
            {
                return null;
            }
        }



    }
}
