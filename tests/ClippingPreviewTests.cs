/*
 * Checks that getPreviewText cuts text to its first 200 characters.
 */
using Stuf;
using Xunit;

namespace Stuf.Tests
{
    public class ClippingPreviewTests
    {
        [Fact]
        public void PreviewTextIsTheStartOfTheTextNeverCutInsideASurrogatePair()
        {
            Assert.Equal("short text", Stuf2ClippingPreviewSerializer.getPreviewText("short text"));
            Assert.Equal(new string('a', 200), Stuf2ClippingPreviewSerializer.getPreviewText(new string('a', 300)));

            // The emoji's high surrogate falls at index 199, so a 200-character cut would split
            // the pair; the expected result drops the whole emoji.
            string emojiAtTheCut = new string('a', 199) + "\U0001F600" + "more";
            Assert.Equal(new string('a', 199), Stuf2ClippingPreviewSerializer.getPreviewText(emojiAtTheCut));
        }
    }
}
