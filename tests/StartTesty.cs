/*
 * Checks the start-up message when no map is found, plus two helpers built into the program
 * assembly: stripping the root from a Windows path, and the Crc property of DescriptorData.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using Xunit;

namespace MapViewer.Tests
{
    public class StartTesty
    {
        [Fact]
        public void Start_bez_map_mowi_gdzie_je_umiescic()
        {
            Pomoc.Uruchom(() =>
            {
                using (Okna okna = new Okna())
                {
                    okno_glowne okno = Pomoc.Okno();
                    okno.sciezka_dla_map = Path.Combine(Pomoc.Folder(), "maps");
                    // The maps folder was never created; the tick is expected to name that folder
                    // in a dialog and switch the start-up timer off.
                    Pomoc.Wywolaj(okno, "timer_load_Tick", okno, EventArgs.Empty);
                    Assert.True(okna.Bylo("maps"));
                    Assert.False(Pomoc.Pole<System.Windows.Forms.Timer>(okno, "timer_load").Enabled);
                    okno.Dispose();
                }
            });
        }

        [Fact]
        public void DropPathRoot_usuwa_korzen_UNC_dysku_i_zostawia_zwykla_sciezke()
        {
            // A UNC share, a drive letter and a relative path all reduce to the same relative
            // part.
            Assert.Equal("folder\\plik.txt", WindowsPathUtils.DropPathRoot("\\\\serwer\\udzial\\folder\\plik.txt"));
            Assert.Equal("folder\\plik.txt", WindowsPathUtils.DropPathRoot("C:\\folder\\plik.txt"));
            Assert.Equal("folder\\plik.txt", WindowsPathUtils.DropPathRoot("folder\\plik.txt"));
        }

        [Fact]
        public void DescriptorData_Crc_zachowuje_dolne_32_bity()
        {
            // SharpZipLib z NuGet ma klasę o tej samej nazwie, więc bierzemy ją z programu.
            Type typ = typeof(okno_glowne).Assembly.GetType("ICSharpCode.SharpZipLib.Zip.DescriptorData");
            object d = Activator.CreateInstance(typ);
            // 0x123456789 needs 33 bits; the property is expected to keep only the low 32,
            // 0x23456789.
            typ.GetProperty("Crc").SetValue(d, 0x123456789L);
            Assert.Equal(0x23456789L, typ.GetProperty("Crc").GetValue(d));
        }
    }
}
