// Stand-in for the print engine (Braletia.Print.PrintCore, Braletia.Print.PrintData), a separate renderer library of
// the maker that is not in this code: it draws the traces of a CTGDataPre into PNG pages with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using RALNEZO.BusinessEntity.DataContract;

namespace Braletia.Print.PrintData
{
    public class PrintConfig
    {
        public bool IfInit { get; set; }

        /// <summary>
        /// Folder the preview pages are written to.
        /// </summary>
        public string FileNamePath { get; set; }
    }
}

namespace Braletia.Print.PrintCore
{
    using Braletia.Print.PrintData;

    /// <summary>
    /// One sample a pixel column: a page holds width samples. Heart rates (FHR1, FHR2, maternal ECG rate, SpO2) are
    /// drawn on a 30-240 scale in the upper part, UA and AFM on a 0-100 scale in the lower part, events as red marks
    /// at their DotPtr.
    /// </summary>
    public class CTGPrint
    {
        private readonly CTGDataPre data;

        public CTGPrint(CTGDataPre data, PrintConfig config, object owner)
        {
            this.data = data;
        }

        public List<string> PreviewExe(string fileNamePath, int width, int height)
        {
            var upper = new[] { Tuple.Create(data.Fhr1Buf, Color.Black), Tuple.Create(data.Fhr2Buf, Color.Blue),
                Tuple.Create(data.EcgBuf, Color.Green), Tuple.Create(data.BrilalinO2Buf, Color.Purple) };
            var lower = new[] { Tuple.Create(data.UaBuf, Color.Black), Tuple.Create(data.AfmBuf, Color.Orange) };
            int samples = upper.Concat(lower).Max(t => t.Item1 == null ? 0 : t.Item1.Count);
            int pages = Math.Max(1, (samples + width - 1) / width);
            int split = height * 3 / 5;

            Directory.CreateDirectory(fileNamePath);
            var files = new List<string>();
            for (int page = 0; page < pages; page++)
            {
                using (var bitmap = new Bitmap(width, height))
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.DrawLine(Pens.Gray, 0, split, width, split);
                    foreach (var trace in upper)
                    {
                        Draw(g, trace.Item1, trace.Item2, page * width, width, 0, split, 30, 240);
                    }
                    foreach (var trace in lower)
                    {
                        Draw(g, trace.Item1, trace.Item2, page * width, width, split, height - split, 0, 100);
                    }
                    foreach (var ev in data.EventList ?? new List<EventContract>())
                    {
                        int x = ev.DotPtr - page * width;
                        if (x >= 0 && x < width)
                        {
                            g.DrawLine(Pens.Red, x, 0, x, height);
                        }
                    }
                    var file = Path.Combine(fileNamePath, "page" + (page + 1) + ".png");
                    bitmap.Save(file, ImageFormat.Png);
                    files.Add(file);
                }
            }
            return files;
        }

        private static void Draw(Graphics g, List<short> values, Color color, int first, int width, int top, int areaHeight, int min, int max)
        {
            if (values == null)
            {
                return;
            }
            using (var pen = new Pen(color))
            using (var brush = new SolidBrush(color))
            {
                PointF? last = null;
                for (int x = 0; x < width && first + x < values.Count; x++)
                {
                    int v = values[first + x];
                    if (v < min || v > max)
                    {
                        last = null;
                        continue;
                    }
                    var point = new PointF(x, top + areaHeight - 1 - (float)(v - min) * (areaHeight - 1) / (max - min));
                    if (last.HasValue)
                    {
                        g.DrawLine(pen, last.Value, point);
                    }
                    else
                    {
                        g.FillRectangle(brush, point.X, point.Y, 1, 1);
                    }
                    last = point;
                }
            }
        }
    }
}
