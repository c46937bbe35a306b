/*
 * Lets the user pick a file, then writes a copy next to it named <name>_out.bin with a 32-byte
 * binary header in front of the original bytes. The header holds a 16-bit two's-complement sum and
 * a 16-bit table-driven CRC of the whole image. The CRC builds up in the static CRC_Value through
 * ota_crc_calc_update and is read and reset by ota_crc_calc_finish, so each run must end with a
 * finish call before the next one starts. All output goes through the bw field, which inFile_Click
 * opens before and closes after the writer method runs. Other methods build text-marker framed
 * variants, XOR-encode text lines and compute a 32-bit CRC, sharing chksum_str as the hex text
 * used in those markers; the click path calls none of them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace Hex2BinUtil
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Output writer shared by every writing method; inFile_Click assigns it before any of them
        /// run and closes it afterwards.
        /// </summary>
        private BinaryWriter bw;
        /// <summary>
        /// Running 16-bit CRC register shared by all CRC steps. It is static, so every Form1
        /// instance shares one computation; ota_crc_calc_finish puts it back to 0xFFFF.
        /// </summary>
        public static ushort CRC_Value = 0xFFFF;
        byte[] payload = new byte[450];
        /// <summary>
        /// Hex checksum text set by checksum_str or checksum_str_32 and read by the methods that
        /// build the start marker.
        /// </summary>
        string chksum_str = string.Empty;
        /// <summary>
        /// One entry per 4-bit value; SLIP_UPDATE_CRC looks it up twice for each data byte, once
        /// per nibble.
        /// </summary>
        ushort[] crc_table = new ushort[]
                        {
 			0x0000, 0x1081, 0x2102, 0x3183,
			0x4204, 0x5285, 0x6306, 0x7387,
			0x8408, 0x9489, 0xa50a, 0xb58b,
			0xc60c, 0xd68d, 0xe70e, 0xf78f,
            };
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        //read a file from the system 
        private void inFile_Click(object sender, EventArgs e)
        {
            string FilePath = string.Empty;

            openFileDialog1.Filter = "Binary Files (*.bin)|*.BIN|all files(*.*)| *.*";
            openFileDialog1.RestoreDirectory = true;
            // With several files selected, FileName returns only the first one, so only that file
            // is converted.
            openFileDialog1.Multiselect = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //assigning the input file path to the text box
                inputFile.Text = openFileDialog1.FileName;
                inputFile.Show();


 	      // Reads the whole selected file into memory; the (int) cast below limits this to lengths
 	      // that fit in an int.
 	      FileStream fs = new FileStream(inputFile.Text, FileMode.Open);
            long longLength = fs.Length;
            byte[] image = new byte[longLength];
            fs.Read(image, 0, (int)longLength);
            fs.Close();

                //read the text from the input file
                FilePath = inputFile.Text;
               string ConvertedContent =  File.ReadAllText(FilePath);

               //Determine the output file path from input file path
                FilePath = inputFile.Text;
                // Output goes next to the input with the extension dropped, e.g. dir\app.bin gives
                // dir\app_out.bin; an existing file there is overwritten by File.Create.
                FilePath = Path.Combine(Path.GetDirectoryName(FilePath), Path.GetFileNameWithoutExtension(FilePath));
                FilePath += "_out.bin";

                //assigning the output file path to the text box]
                outputFile.Text = FilePath;
                outputFile.Show();

                //create file to write the converted file into
                FileStream OutFile = System.IO.File.Create(FilePath);

                //declare the output file for writing
                bw = new BinaryWriter(OutFile);
                // Writes the 32-byte header and then the image through bw, so bw must be open at
                // this point.
                calculate_CRC16_Checksum(image);

                //close the output file
                bw.Close();
                statusupdate.Text = "Conversion Done";
                statusupdate.ForeColor = System.Drawing.Color.Red;
            }
        }
        /// <summary>
        /// Computes both checksums of imagedata, fills the header and writes header then data,
        /// making the output exactly 32 bytes longer than the input.
        /// </summary>
        private void calculate_CRC16_Checksum(byte[] imagedata)
        {
            int checksum = 0;
            int size = imagedata.Length;

            int count;
            int remaining;
            int i;
           
            byte[] header = new byte[32];
            
            // Splits the image into whole 32-byte chunks plus a tail, e.g. 70 bytes gives count 2
            // and remaining 6.
            count =  size / 32;
        
            remaining = size - (count* 32);

            byte[] value = new byte[32];
            
            for (i = 0; i < (imagedata.Length); i++)
            {
                
                checksum = checksum + imagedata[i];
            }
            // Two's-complement negation, so (sum of all bytes + checksum) & 0xFFFF is 0. Example:
            // bytes 01 02 sum to 3, and ~3 + 1 = -3, masked to 0xFFFD.
            checksum = ~checksum + 1;
            checksum = checksum & 0xFFFF;

            for(i = 0; i < count; i++)
            {
                Buffer.BlockCopy(imagedata, 32 * i, value, 0, 32);
                ota_crc_calc_update(value.Length, value);
            }


            // The tail overwrites only the front of value, and only those remaining bytes reach
            // the CRC; when remaining is 0 nothing is copied or added.
            Buffer.BlockCopy(imagedata, 32 * count, value, 0, remaining);
            ota_crc_calc_update(remaining, value);

            // Returns the bit-reversed register and resets CRC_Value for the next computation.
            int crc = ota_crc_calc_finish();

            for(i = 0; i < header.Length; i++)
            {
                header[i] = 0;                         
            }
            header[0] = 0x02;
            header[1] = 0x01;
            header[3] = (byte)(((checksum) >> 8) & 0xff);
            // The sum is stored little-endian in bytes 2 and 3, low byte first.
            header[2] = (byte)(checksum & 0xff);
            header[4] = 0x03;
            header[5] = 0x00;
            header[6] = 0x00;
            header[7] = 0x9E; //158
            header[8] = 0x02;
            header[9] = 0x00;
            header[10] = 0x00;
            header[11] = 0x09;
            header[12] = 0x02;
            header[13] = 0x00;

            header[15] = (byte)(crc >> 8 & 255);
            // The CRC is stored little-endian in bytes 14 and 15; bytes 20 to 31 stay zero.
            header[14] = (byte)(crc & 255);
          
            // Bytes 16 to 19 hold four ASCII marker characters, shown in the inline comments.
            header[16] = 0x4D; //M
            header[17] = 0x43; //'C'
            header[18] = 0x48; //'H'
            header[19] = 0x50; //'P'

            bw.Write(header);
            bw.Write(imagedata);
        }

        /// <summary>
        /// Writes a text start marker holding a size and a CRC text, then the raw image, then a
        /// text end marker.
        /// </summary>
        void Add_header_chksum(byte[] imagedata)
        {
            int checksum = 0;
            int size = imagedata.Length;
            int count = size / 32;
            int remaining = size - (count * 32);
            byte[] value = new byte[32];
            for (int i = 0; i < count; i++)
            {
                Buffer.BlockCopy(imagedata, 32 * i, value, 0, 32);
                ota_crc_calc_update(value.Length, value);
            }
            Buffer.BlockCopy(imagedata, 32 * count, value, 0, remaining);
            ota_crc_calc_update(remaining, value);
            checksum = ota_crc_calc_finish();
            checksum_str(checksum);

            // The 32-bit CRC text replaces the 16-bit one, so the start marker carries the 32-bit
            // value.
            checksum = (int)new_crc_calc(imagedata, (uint)imagedata.Length);
            checksum_str_32(checksum);

            int size_new = size + 12 + 6 + (chksum_str.Length) + 8;

            // X5 pads the size to at least five hex digits, e.g. 300 gives 0012C.
            string ImageTrackingText = "IMAGESTART : " + size_new.ToString("X5") + " : " + chksum_str + " : PIC32START :";

            byte[] buffer = Encoding.UTF8.GetBytes(ImageTrackingText);
            bw.Write(buffer);

            /* Write the image content into the output file */
            bw.Write(imagedata);

            ImageTrackingText = "IMAGEEND ";
            buffer = Encoding.UTF8.GetBytes(ImageTrackingText);

            /* write the image end into the converted file */
            bw.Write(buffer);
        }

        /// <summary>
        /// Encodes the text with extract_image and frames the encoded bytes between the start and
        /// end markers; the size is written in hex with no padding.
        /// </summary>
        void extarct_Imageinformation(string FileContent)
        {
           

            int File_size = FileContent.Length;

            byte[] image = new byte[File_size];

            extract_image(FileContent, image);
             // The size is the character count of the text plus 26 plus the length of the checksum
             // text that extract_image just set.
             File_size = FileContent.Length + 12 + 6 + (chksum_str.Length) + 8;

            string ImageTrackingText = "IMAGESTART : " + File_size.ToString("X") + " : " + chksum_str + " : PIC32START :";
            byte[] buffer = Encoding.UTF8.GetBytes(ImageTrackingText);
            bw.Write(buffer);

            /* Write the each image content into the output file */
            bw.Write(image);

            ImageTrackingText = "IMAGEEND ";
            buffer = Encoding.UTF8.GetBytes(ImageTrackingText);

            /* write the image end into the converted file */
            bw.Write(buffer);
        }
        /// <summary>
        /// Writes the start marker first, then streams each XOR-encoded line followed by a
        /// separator byte straight to bw.
        /// </summary>
        void extarct_information(string FileContent)
        {
            int File_size = FileContent.Length + 18;

            byte[] image = new byte[FileContent.Length];
 

            int checksum = 0;
            // There are no separators between the hex size and the marker text here, unlike the
            // other start markers.
            string ImageTrackingText = "IMAGESTART : " + File_size.ToString("X") + "PIC32START";
            char new_data = '\n';

            // 0x0A ^ 0x0F = 0x05, the encoded form of the line break, written after each line.
            byte check_sum = (byte)(new_data ^ 15);

            byte[] buffer = Encoding.UTF8.GetBytes(ImageTrackingText);
            bw.Write(buffer);

            /* Write the each image content into the output file */
            /* Convert the image content binary */

            extract_image(FileContent, image);
            
            string[] ConvertedLine =  FileContent.Split('\n');
            // The piece after the last '\n' is skipped, which is an empty string when the text
            // ends with a newline.
            int size = ConvertedLine.Length - 1;


            for (int FileBuf = 0; FileBuf < size; FileBuf++)
            {
                int cnt, val;

                buffer = Encoding.UTF8.GetBytes(ConvertedLine[FileBuf]);
                for (cnt = 0; cnt < buffer.Length; cnt++)
                {
                    val = buffer[cnt];
                    val ^= 15;
                    buffer[cnt] = (byte)val;
                }

                ota_crc_calc_update(buffer.Length, buffer);
                 bw.Write(buffer);
                 bw.Write(check_sum);
            }
            //Calculate checksum
            checksum = ota_crc_calc_finish();
            checksum_str(checksum);
            ImageTrackingText = "IMAGEEND ";
            buffer = Encoding.UTF8.GetBytes(ImageTrackingText);


            /* write the image end into the converted file */
            bw.Write(buffer);
        }

        /// <summary>
        /// Fills image with each line's UTF-8 bytes XORed with 0x0F plus a 0x05 separator, e.g.
        /// "AB\n" gives 4E 4D 05. It then sets chksum_str from a 16-bit CRC over the bytes written.
        /// </summary>
        void extract_image(string FileContent, byte[] image)
        {
            int checksum;
            char new_data = '\n';

            byte check_sum = (byte)(new_data ^ 15);
            string[] ConvertedLine = FileContent.Split('\n');
            int size = ConvertedLine.Length - 1;

            int FilePosition= 0, cnt, val;
           

         for (int index = 0; index < size; index++)
            {
                byte[] buffer = Encoding.UTF8.GetBytes(ConvertedLine[index]);

                for (cnt = 0; cnt < buffer.Length; cnt++)
                {
                    val = buffer[cnt];
                    val ^= 15;
                    buffer[cnt] = (byte)val;
                }
                
                // image must have room for every encoded byte plus one separator per line.
                Buffer.BlockCopy(buffer, 0, image, FilePosition, buffer.Length);
                FilePosition += buffer.Length;
                image[FilePosition++] = check_sum;
            }
            // Only the FilePosition bytes actually filled go into the CRC.
            ota_crc_calc_update(FilePosition, image);
            checksum = ota_crc_calc_finish();
            checksum_str(checksum);

        }

        /* Adding leading zeros based on the value of the checksum */
        void checksum_str(int Checksum)
        {
            if (Checksum < 15)
            {
                chksum_str = "0" + Checksum.ToString("X");
            }
            else if ((Checksum > 15) && (Checksum < 255))
            {
                chksum_str = "0" + Checksum.ToString("X");
            }
            else if ((Checksum > 255) && (Checksum < 4095))
            {
                chksum_str = "0" + Checksum.ToString("X");
            }
            else
            {
                chksum_str = Checksum.ToString("X");
            }

        }

        /* Adding leading zeros based on the value of the checksum */
        void checksum_str_32(int Checksum)
        {
            if (Checksum < 15)
            {
                chksum_str = "0" + Checksum.ToString("X");
            }
            else if ((Checksum > 15) && (Checksum < 255))
            {
                chksum_str = "0" + Checksum.ToString("X");
            }
            else if ((Checksum > 255) && (Checksum < 4095))
            {
                chksum_str = "0" + Checksum.ToString("X");
            }
            else if ((Checksum > 4095) && (Checksum < 65535))
            {
                chksum_str = "0" + Checksum.ToString("X");
            }
            else if ((Checksum > 65535) && (Checksum < 1048575))
            {
                chksum_str = "0" + Checksum.ToString("X");
            }
            else if ((Checksum > 1048575) && (Checksum < 16777215))
            {
                chksum_str = "0" + Checksum.ToString("X");
            }
            else if ((Checksum > 16777215) && (Checksum < 268435455))
            {
                chksum_str = "0" + Checksum.ToString("X");
            }
            else
            {
                chksum_str = Checksum.ToString("X");
            }


        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reverses all 16 bits by swapping bytes, then nibbles, then bit pairs, then single bits,
        /// e.g. 0x0001 gives 0x8000.
        /// </summary>
        public ushort SLIP_FINISH_CRC(ushort crc)
        {
            ushort SLIP_CRC_X = (ushort)(((crc & 0xFF00) >> 8) | ((crc & 0x00FF) << 8));

            SLIP_CRC_X = (ushort)(((SLIP_CRC_X & 0xF0F0) >> 4) |
            ((SLIP_CRC_X & 0x0F0F) << 4));

            SLIP_CRC_X = (ushort)(((SLIP_CRC_X & 0xCCCC) >> 2) |
            ((SLIP_CRC_X & 0x3333) << 2));

            SLIP_CRC_X = (ushort)(((SLIP_CRC_X & 0xAAAA) >> 1) |
            ((SLIP_CRC_X & 0x5555) << 1));
            return SLIP_CRC_X;

        }

        /* function: SLIP_UPDATE_CRC
         * requires: crc is the current running CRC checksum value.
         *           value is a byte containing new data
         * returns:  The new running CRC checksum value.
         * Appends <value> to the running CRC checksum <crc>
         */

        public ushort SLIP_UPDATE_CRC(ushort crc, ushort value)
        {
            int tmp;
            // Handles the low nibble of value: the register shifts right 4 bits and is XORed with
            // the table entry picked by its low nibble XOR the data nibble.
            tmp = (crc >> 4) ^ crc_table[(crc ^ value) & 0x0f];
            // Repeats the step for bits 4 to 7 of value; bits above 8 have no effect.
            tmp = (tmp >> 4) ^ crc_table[(tmp ^ (value >> 4)) & 0x0f];
            return (ushort) tmp;
        }


       /// <summary>
       /// Adds the first count bytes of ptr to CRC_Value; count must not exceed ptr.Length. Several
       /// calls can chain before one finish call.
       /// </summary>
       public void ota_crc_calc_update(int count, byte[] ptr)
        {
            for (int cnt = 0; cnt < count; cnt++)
                CRC_Value = SLIP_UPDATE_CRC(CRC_Value, ptr[cnt]);
        }

        public ushort ota_crc_calc_finish()
        {
            CRC_Value = SLIP_FINISH_CRC(CRC_Value);

            ushort new_val = CRC_Value;
            // Resetting here is what lets each CRC computation start from 0xFFFF without any
            // separate setup call.
            CRC_Value = 0xFFFF;
            return (new_val);
        }

       


       /// <summary>
       /// Table-driven reflected CRC-32 over the first length bytes, starting from 0xFFFFFFFF. The
       /// table is rebuilt on every call. The register is returned without a final inversion, so
       /// empty input returns 0xFFFFFFFF.
       /// </summary>
       public uint new_crc_calc(byte[] data, uint length)
        {
            uint crc = uint.MaxValue;  // same as crc = 0xFFFFFFFF;
            uint[] table = new uint[256];
            byte index;

            // Calculate CRC table.
            for (uint i = 0; i < 256; i++)
            {
                uint entry = i;
                for (uint j = 0; j < 8; j++)
                    if ((entry & 1) == 1)
                        entry = (entry >> 1) ^ 0xEDB88320;
                    else                                   // 0xEDB88320 = 1110 1101 1011 1000 1000 0011 0010 0000
                        entry = entry >> 1;
                table[i] = entry;
            }

            // Calculate CRC for each byte of the data.
            for (uint i = 0; i < length; i++)
            {
                index = data[i];
                // The low byte of the register XOR the data byte picks the table entry, which is
                // XORed with the register shifted right 8 bits.
                crc = (table[(crc ^ index) & 0xff] ^ (crc >> 8));
            }

            return crc;
        }

        /// <summary>
        /// Disposes the designer's component container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



    }
}
