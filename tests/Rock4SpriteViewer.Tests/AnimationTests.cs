/*
 * Checks the animation tab against a synthetic ROM. The first test drives a real Form1 through
 * OpenRom, selects animation 1, steps the scroll bar and compares the labels, the data text and
 * single pixel values. The second calls Rock4Graphic directly to check how header bit 7 picks
 * frame indices.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Rock4SpriteViewer.Tests.SyntheticRom;

namespace Rock4SpriteViewer.Tests
{
    public class AnimationTests
    {
        [Fact]
        public void SteppingThroughAnAnimationShowsEachFrame()
        {
            using (Form1 form = new Form1())
            {
                form.OpenRom(WriteFile(Build()));
                Find<ListBox>(form, "lbAnimation").SelectedIndex = 1;
                Assert.Equal("3", Find<Label>(form, "labelAFrameNum").Text);
                Assert.Equal("8", Find<Label>(form, "labelATimer").Text);
                Assert.Equal("02 08 01 02 01 ", Find<TextBox>(form, "tbAData").Text);
                Label counter = Find<Label>(form, "labelFrameCounter");
                Assert.Equal("0 / 2", counter.Text);
                HScrollBar hsbAnimation = Find<HScrollBar>(form, "hsbAnimation");
                // The last value a user can reach.
                Assert.Equal(2, hsbAnimation.Maximum - hsbAnimation.LargeChange + 1);
                // Frame 1 has a second, mirrored piece at x 140 to 147; frame 2 has none.
                Image image = Find<PictureBox>(form, "pbAnimation").Image;
                // The data ends in the frame list 01 02 01, which CreateSpriteFrameIndexList also
                // returns below, so steps 0 and 2 show frame 1 and step 1 shows frame 2.
                Assert.Equal(0x37, Pixel(image, 147, 132));
                // image was read before the scroll, so these checks pass only if a redraw paints
                // into the same bitmap rather than swapping in a new one.
                hsbAnimation.Value = 1;
                Assert.Equal("1 / 2", counter.Text);
                Assert.Equal(0x2C, Pixel(image, 132, 132));
                Assert.Equal(0x0F, Pixel(image, 147, 132));
                hsbAnimation.Value = 2;
                Assert.Equal("2 / 2", counter.Text);
                Assert.Equal(0x37, Pixel(image, 147, 132));
            }
        }

        [Fact]
        public void HeaderBit7TakesFramesFromTheUpper256()
        {
            Rock4Graphic r4graph = Open(Build());
            Assert.Equal(new[] { 1, 2, 1 }, r4graph.CreateSpriteFrameIndexList(0, 1));
            // Animation 2 has header bit 7 set, so its one frame index lands 256 higher, at 0x101.
            Assert.Equal(new[] { 0x101 }, r4graph.CreateSpriteFrameIndexList(0, 2));
        }
    }
}
