/*
 * Checks the ImageUtil image searches against made-up screens. Template saves a 40 x 20 mark as a
 * PNG, and Screen draws the same mark onto seeded grey noise at the given points. The grey
 * searches are expected to return the mark's centre, and the colour search its top-left corner and
 * size. A miss gives zeros.
 */
using System;
using System.Drawing;
using System.IO;
using SALibrary;
using Xunit;

namespace HomeTaxMaster.Tests
{
    public class ImageUtilTests
    {
        /// <summary>
        /// A 40 x 20 mark: an L and a square, in colour on white.
        /// </summary>
        static void DrawMark(Graphics g, int x, int y, Color color)
        {
            // The white fill clears the noise under the whole 40 x 20 box, so a drawn mark also
            // matches the template's white background.
            g.FillRectangle(Brushes.White, x, y, 40, 20);
            using (var brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, x + 4, y + 3, 5, 14);
                g.FillRectangle(brush, x + 4, y + 12, 16, 5);
                g.FillRectangle(brush, x + 27, y + 4, 8, 8);
            }
        }

        static string Template(Color color)
        {
            // The ARGB value in the name gives each colour its own file, so templates of different
            // colours don't overwrite each other.
            string path = Path.Combine(Path.GetTempPath(), "mark" + color.ToArgb() + ".png");
            using (var bmp = new Bitmap(40, 20))
            using (var g = Graphics.FromImage(bmp))
            {
                DrawMark(g, 0, 0, color);
                bmp.Save(path);
            }
            return path;
        }

        /// <summary>
        /// A 300 x 200 screen of grey noise, with the mark drawn at each given point.
        /// </summary>
        static Bitmap Screen(Color color, params Point[] marks)
        {
            var screen = new Bitmap(300, 200);
            // The fixed seed makes the noise, and so each match score, the same on every run.
            var random = new Random(1);
            for (int x = 0; x < 300; x++)
                for (int y = 0; y < 200; y++)
                {
                    int v = random.Next(90, 170);
                    screen.SetPixel(x, y, Color.FromArgb(v, v, v));
                }
            using (var g = Graphics.FromImage(screen))
                foreach (Point at in marks)
                    DrawMark(g, at.X, at.Y, color);
            return screen;
        }

        [Fact]
        public void GreySearchGivesTheCentreOnlyAtOrAboveTheThreshold()
        {
            string template = Template(Color.Red);
            Bitmap screen = Screen(Color.Red, new Point(120, 70));
            // The centre is the mark's corner plus half its size: (120 + 20, 70 + 10).
            Assert.Equal(Tuple.Create(140, 80), ImageUtil.FindPositionFromBitmap3(screen, template, 0.95));
            Assert.Equal(Tuple.Create(140, 80), ImageUtil.FindPositionFromBitmap(screen, template));

            // A screen with no mark gives (0, 0), even at a 0.5 threshold.
            Assert.Equal(Tuple.Create(0, 0), ImageUtil.FindPositionFromBitmap3(Screen(Color.Red), template, 0.5));

            // The square covered: a weaker match, found at a low threshold only.
            using (var g = Graphics.FromImage(screen))
                g.FillRectangle(Brushes.White, 147, 74, 8, 8);
            // The white 8 x 8 fill at (147, 74) lies exactly on the square, whose offset in the
            // mark is (27, 4).
            Assert.Equal(Tuple.Create(140, 80), ImageUtil.FindPositionFromBitmap3(screen, template, 0.6));
            Assert.Equal(Tuple.Create(0, 0), ImageUtil.FindPositionFromBitmap3(screen, template, 0.95));
            Assert.Equal(Tuple.Create(0, 0), ImageUtil.FindPositionFromBitmap(screen, template));
        }

        [Fact]
        public void ColourSearchGivesTheRectangleAndTellsColoursOfTheSameGreyApart()
        {
            string template = Template(Color.Red);
            // Green of the same grey as the red.
            Bitmap screen = Screen(Color.FromArgb(0, 130, 0), new Point(60, 40));
            // The grey search finds the green mark at its centre (60 + 20, 40 + 10), while the
            // colour search rejects it.
            Assert.Equal(Tuple.Create(80, 50), ImageUtil.FindPositionFromBitmap(screen, template));
            Assert.Equal(Tuple.Create(0, 0, 0, 0), ImageUtil.FindPositionFromBitmap2(screen, template));

            // The colour search gives the top-left corner (200, 120) and the template's 40 x 20
            // size, not the centre.
            Assert.Equal(Tuple.Create(200, 120, 40, 20), ImageUtil.FindPositionFromBitmap2(Screen(Color.Red, new Point(200, 120)), template));
        }
    }
}
