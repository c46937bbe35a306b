/*
 * Tests Form1: the exit button must leave the shown form disposed, a conversion run must write a
 * fixed 32-byte header and then the unchanged image, and both CRC routines must return fixed
 * values for the same digits.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Hex2BinUtil;
using Xunit;

namespace HeaderAdd2Bin.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void ExitButtonClosesTheForm()
        {
            var form = new Form1();
            form.Show();
            ((Button)form.Controls["ExitButton"]).PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ConversionWritesHeaderThenImage()
        {
            // This gives 515 bytes: the cast wraps, so 0–255 appears twice, followed by 1, 2, 3.
            var image = Enumerable.Range(0, 512).Select(i => (byte)i).Concat(new byte[] { 1, 2, 3 }).ToArray();
            var header = new byte[32];
            // Only the first 20 bytes are set here, so the other 12 header bytes stay zero.
            new byte[] { 0x02, 0x01, 0xFA, 0x00, 0x03, 0x00, 0x00, 0x9E, 0x02, 0x00, 0x00, 0x09, 0x02, 0x00, 0x61, 0x97,
                (byte)'M', (byte)'C', (byte)'H', (byte)'P' }.CopyTo(header, 0);
            var form = new Form1();

            // The second run on the same form fails if the CRC state is not reset.
            for (int run = 0; run < 2; run++)
            {
                var output = new MemoryStream();
                // A fresh writer is swapped into the private field on each run, so each assertion
                // sees only that run's output.
                typeof(Form1).GetField("bw", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new BinaryWriter(output));
                typeof(Form1).GetMethod("calculate_CRC16_Checksum", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { image });
                Assert.Equal(header, output.ToArray().Take(32));
                Assert.Equal(image, output.ToArray().Skip(32));
            }
        }

        [Fact]
        public void CrcCallsGiveTheCheckValues()
        {
            var form = new Form1();
            var data = Encoding.ASCII.GetBytes("123456789");
            Assert.Equal(0x340BC6D9u, form.new_crc_calc(data, (uint)data.Length));
            // The streaming pair takes the length before the data and returns a 16-bit result from
            // finish.
            form.ota_crc_calc_update(data.Length, data);
            Assert.Equal((ushort)0x89F6, form.ota_crc_calc_finish());
        }
    }
}
