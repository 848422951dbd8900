/*
 * Checks the device helpers on the test machine. wav_dosyasi_çal plays a generated one-second WAV,
 * and the test checks the recording that the sound setup writes. The printer helpers list, read
 * and set the CUPS default printer. The default is read back in a fresh AppDomain through
 * YeniVarsayilan. The printer test adds a PDF2 cups-pdf queue, and in finally restores the first
 * default and removes PDF2.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace dalnoRo.Tests
{
    /// <summary>The sound card (stubs/asound.conf writes what is played to /tmp/dalnoRo-ses.wav) and the printers.</summary>
    public class CihazTests
    {
        [Fact]
        public void Wav_dosyasi_calinir()
        {
            string ton = Path.Combine(Path.GetTempPath(), "dalnoRo-ton.wav");
            using (var yazici = new BinaryWriter(File.Create(ton)))
            {
                yazici.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
                // The RIFF size is the file length minus 8: 36 header bytes after this field plus
                // 16000 data bytes.
                yazici.Write(36 + 16000);
                yazici.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
                // The fmt chunk is 16 bytes: PCM (1), mono (1), 8000 Hz, byte rate 8000 × 2 =
                // 16000, block align 2 and 16 bits a sample.
                yazici.Write(16);
                yazici.Write((short)1);
                yazici.Write((short)1);
                yazici.Write(8000);
                yazici.Write(16000);
                yazici.Write((short)2);
                yazici.Write((short)16);
                yazici.Write(System.Text.Encoding.ASCII.GetBytes("data"));
                yazici.Write(16000);
                // 8000 samples make one second of a 440 Hz sine at amplitude 8000 of 32767.
                for (int i = 0; i < 8000; i++)
                    yazici.Write((short)(8000 * Math.Sin(2 * Math.PI * 440 * i / 8000)));
            }
            string calinan = "/tmp/dalnoRo-ses.wav";
            // The old recording is deleted so the wait below sees only this run's output.
            File.Delete(calinan);
            islemler.wav_dosyasi_çal(ton);
            // Play is asynchronous, and Mono closes the device, which completes the file, when the
            // player is collected.
            for (int bekle = 0; bekle < 100 && (!File.Exists(calinan) || new FileInfo(calinan).Length < 44 + 16000); bekle++)
            {
                Thread.Sleep(100);
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            // The data chunk size at byte 40, divided by 2 bytes a sample, must give all 8000
            // samples.
            Assert.Equal(8000, BitConverter.ToInt32(File.ReadAllBytes(calinan), 40) / 2);
        }

        static void Varsayilani()
        {
            // Runs inside the other domain, so SetData stores the name in that domain's data,
            // where YeniVarsayilan reads it back with GetData.
            AppDomain.CurrentDomain.SetData("yazici", islemler.yaziciislemleri.yaziciGetir_varsayilani());
        }

        /// <summary>The default printer as a new AppDomain reads it: Mono reads it once in each.</summary>
        static string YeniVarsayilan()
        {
            AppDomain alan = AppDomain.CreateDomain("yazici", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                alan.DoCallBack(Varsayilani);
                return (string)alan.GetData("yazici");
            }
            finally { AppDomain.Unload(alan); }
        }

        [Fact]
        public void Varsayilan_yazici_ayarlanir_bilinmeyen_ad_degistirmez()
        {
            // Adds a cups-pdf queue named PDF2 through RaporTests.Calistir.
            RaporTests.Calistir("lpadmin", "-p PDF2 -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd");
            string ilk = islemler.yaziciislemleri.yaziciGetir_varsayilani();
            try
            {
                Assert.Contains("PDF2", islemler.yaziciislemleri.yaziciListele());
                Assert.Contains(ilk, islemler.yaziciislemleri.yaziciListele());
                islemler.yaziciislemleri.yaziciAyarla("PDF2");
                // lpstat -d ends its line with ": " and the default's name.
                Assert.EndsWith(": PDF2\n", RaporTests.Calistir("lpstat", "-d"));
                Assert.Equal("PDF2", YeniVarsayilan());
                // An unknown name must leave PDF2 as the default.
                islemler.yaziciislemleri.yaziciAyarla("olmayan-yazici");
                Assert.Equal("PDF2", YeniVarsayilan());
            }
            finally
            {
                islemler.yaziciislemleri.yaziciAyarla(ilk);
                RaporTests.Calistir("lpadmin", "-x PDF2");
            }
            // After the finally block restores it, a new domain must see the first default again.
            Assert.Equal(ilk, YeniVarsayilan());
        }
    }
}
