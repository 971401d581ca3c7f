using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SALibrary
{
    /// <summary>
    /// Captures the screen and finds template images (PNG files) in a capture. A match is scored by the
    /// normalised correlation of the template and the screen part, each less its mean (1.0: the same
    /// picture, up to brightness and contrast). A template that is not found gives 0 for every value.
    /// </summary>
    public class ImageUtil
    {
        /// <summary>
        /// The least score of the searches that are given no threshold.
        /// </summary>
        private const double DefaultThreshold = 0.9;

        /// <summary>
        /// Captures the whole primary screen.
        /// </summary>
        public static Bitmap ScreenCaptureToBmp()
        {
            return ScreenCaptureToBmp(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
        }

        /// <summary>
        /// Captures width x height pixels from the top left of the screen.
        /// </summary>
        public static Bitmap ScreenCaptureToBmp(int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppRgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.CopyFromScreen(0, 0, 0, 0, new Size(width, height));
            }
            return bmp;
        }

        /// <summary>
        /// The centre of the template in the screen, compared in grey, at the default threshold.
        /// </summary>
        public static Tuple<int, int> FindPositionFromBitmap(Bitmap screen, string templatePath)
        {
            return FindPositionFromBitmap3(screen, templatePath, DefaultThreshold);
        }

        /// <summary>
        /// Left, top, width and height of the template in the screen, compared in colour, at the default
        /// threshold.
        /// </summary>
        public static Tuple<int, int, int, int> FindPositionFromBitmap2(Bitmap screen, string templatePath)
        {
            Rectangle found = Find(screen, templatePath, false, DefaultThreshold);
            return Tuple.Create(found.X, found.Y, found.Width, found.Height);
        }

        /// <summary>
        /// The centre of the template in the screen, compared in grey, when the best match reaches threshold.
        /// </summary>
        public static Tuple<int, int> FindPositionFromBitmap3(Bitmap screen, string templatePath, double threshold)
        {
            Rectangle found = Find(screen, templatePath, true, threshold);
            if (found.IsEmpty)
            {
                return Tuple.Create(0, 0);
            }
            return Tuple.Create(found.X + found.Width / 2, found.Y + found.Height / 2);
        }

        /// <summary>
        /// The best match of the template in the screen scoring at least threshold, or an empty rectangle.
        /// Rows of a place are compared one by one, and a place is left as soon as the rows still to come
        /// cannot lift its score to the threshold or to the best so far.
        /// </summary>
        private static Rectangle Find(Bitmap screen, string templatePath, bool grey, double threshold)
        {
            byte[][] t;
            int tw, th;
            // Read through File, so that the backslash paths of the callers also work under Mono.
            using (FileStream stream = File.OpenRead(templatePath))
            using (Bitmap template = new Bitmap(stream))
            {
                t = Channels(template, grey);
                tw = template.Width;
                th = template.Height;
            }
            byte[][] s = Channels(screen, grey);
            int w = screen.Width, h = screen.Height, n = tw * th, channels = t.Length;
            if (tw > w || th > h)
                return Rectangle.Empty;

            // The template less its mean; its sums and energies over rows k to the end.
            double[][] tz = new double[channels][];
            double[][] tzFrom = new double[channels][];
            double[] energyFrom = new double[th + 1];
            for (int c = 0; c < channels; c++)
            {
                double mean = 0;
                foreach (byte v in t[c])
                    mean += v;
                mean /= n;
                tz[c] = new double[n];
                tzFrom[c] = new double[th + 1];
                for (int k = th - 1; k >= 0; k--)
                {
                    tzFrom[c][k] = tzFrom[c][k + 1];
                    for (int u = 0; u < tw; u++)
                    {
                        double z = tz[c][k * tw + u] = t[c][k * tw + u] - mean;
                        tzFrom[c][k] += z;
                        energyFrom[k] += z * z;
                    }
                }
            }
            for (int k = th - 1; k >= 0; k--)
                energyFrom[k] += energyFrom[k + 1];
            double tNorm = Math.Sqrt(energyFrom[0]);
            if (tNorm == 0)
                return Rectangle.Empty;

            // Running sums of the screen per channel, and of its squares over all channels.
            long[][] sum = new long[channels][];
            for (int c = 0; c < channels; c++)
                sum[c] = Integral(s[c], null, w, h);
            long[] squares = Integral(null, s, w, h);

            double[] mu = new double[channels];
            double bestScore = -1;
            Rectangle best = Rectangle.Empty;
            for (int y = 0; y + th <= h; y++)
            {
                for (int x = 0; x + tw <= w; x++)
                {
                    long spread = n * Box(squares, w, x, y, tw, th);
                    for (int c = 0; c < channels; c++)
                    {
                        long sc = Box(sum[c], w, x, y, tw, th);
                        spread -= sc * sc;
                        mu[c] = (double)sc / n;
                    }
                    if (spread <= 0)
                        continue;
                    double need = Math.Max(threshold, bestScore) * Math.Sqrt((double)spread / n) * tNorm;
                    double dot = 0;
                    int k = 0;
                    for (; k < th; k++)
                    {
                        // The most the rows k.. can add: their template energy times the screen's energy there.
                        if (k > 0)
                        {
                            double done = dot, rest = Box(squares, w, x, y + k, tw, th - k);
                            for (int c = 0; c < channels; c++)
                            {
                                done -= mu[c] * (tzFrom[c][0] - tzFrom[c][k]);
                                rest -= mu[c] * (2 * Box(sum[c], w, x, y + k, tw, th - k) - mu[c] * tw * (th - k));
                            }
                            if (done + Math.Sqrt(energyFrom[k] * Math.Max(rest, 0)) < need)
                                break;
                        }
                        for (int c = 0; c < channels; c++)
                        {
                            double[] zc = tz[c];
                            byte[] sc = s[c];
                            int row = (y + k) * w + x;
                            for (int u = 0; u < tw; u++)
                                dot += zc[k * tw + u] * sc[row + u];
                        }
                    }
                    double score = dot / (Math.Sqrt((double)spread / n) * tNorm);
                    if (k == th && score >= threshold && score > bestScore)
                    {
                        bestScore = score;
                        best = new Rectangle(x, y, tw, th);
                    }
                }
            }
            return best;
        }

        /// <summary>
        /// The picture as byte planes: B, G, R, or one grey plane (weights 0.299, 0.587, 0.114).
        /// </summary>
        private static byte[][] Channels(Bitmap bmp, bool grey)
        {
            int w = bmp.Width, h = bmp.Height;
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            byte[] raw = new byte[data.Stride * h];
            Marshal.Copy(data.Scan0, raw, 0, raw.Length);
            bmp.UnlockBits(data);
            byte[][] planes;
            if (grey)
            {
                planes = new byte[1][];
            }
            else
            {
                planes = new byte[3][];
            }
            for (int c = 0; c < planes.Length; c++)
                planes[c] = new byte[w * h];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int i = y * data.Stride + x * 3, p = y * w + x;
                    if (grey)
                        planes[0][p] = (byte)((raw[i] * 114 + raw[i + 1] * 587 + raw[i + 2] * 299 + 500) / 1000);
                    else
                        for (int c = 0; c < 3; c++)
                            planes[c][p] = raw[i + c];
                }
            }
            return planes;
        }

        /// <summary>
        /// Running sums over (w + 1) x (h + 1) of one plane, or of the squares of all planes.
        /// </summary>
        private static long[] Integral(byte[] plane, byte[][] squaresOf, int w, int h)
        {
            long[] ii = new long[(w + 1) * (h + 1)];
            for (int y = 0; y < h; y++)
            {
                long row = 0;
                for (int x = 0; x < w; x++)
                {
                    if (plane != null)
                        row += plane[y * w + x];
                    else
                        foreach (byte[] p in squaresOf)
                            row += p[y * w + x] * p[y * w + x];
                    ii[(y + 1) * (w + 1) + x + 1] = ii[y * (w + 1) + x + 1] + row;
                }
            }
            return ii;
        }

        /// <summary>
        /// The sum over the box at x, y of size bw x bh from running sums of a picture w wide.
        /// </summary>
        private static long Box(long[] ii, int w, int x, int y, int bw, int bh)
        {
            int stride = w + 1;
            return ii[(y + bh) * stride + x + bw] - ii[y * stride + x + bw] - ii[(y + bh) * stride + x] + ii[y * stride + x];
        }
    }
}
