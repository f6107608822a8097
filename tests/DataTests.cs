/*
 * Round-trips a setup through an XML file and checks which fields survive. Addresses, names,
 * descriptions, flags, icons, signal type and signal status are kept, while a light's Status and a
 * train's Speed, Direction and Ligth come back at their defaults; loading a path that does not
 * exist must raise FileNotFoundException.
 */
using System.IO;
using Xunit;

namespace Train.Tests
{
    public class DataTests
    {
        [Fact]
        public void SaveAndLoadKeepsTheSetupButNotTheRuntimeState()
        {
            Data setup = new Data();
            // Status is set to true here only so the load can show it is not kept; the assertion
            // expects false.
            setup.LigthData.Add(new DataItem { Adress = 6, Headline = "Station", Description = "Platform lamps", Chance = true, IconFileName = "lamp.png", Status = true });
            // A second light checks that list order is kept: index 0 stays the Station light and
            // index 1 the Yard light.
            setup.LigthData.Add(new DataItem { Adress = 7, Headline = "Yard", Description = "Yard lamps", Chance = false, IconFileName = "yard.png" });
            setup.SignalData.Add(new DataItemSignal
            {
                AdressRed = 10, ChanceRed = true, AdressGreen = 11, ChanceGreen = false, AdressYellow = 12, ChanceYellow = true,
                Headline = "Entry", Description = "Entry signal", Typ = DataItemSignal.SignalTyp.three, Status = DataItemSignal.SignalStatus.yellow
            });
            setup.TrainData.Add(new DataItemTrain { Adress = 3, Description = "Shunter", IconFileName = "shunter.png", Speed = 40, Direction = true, Ligth = true });
            // A random file name in the temp folder keeps runs from sharing or overwriting one
            // file.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");

            try
            {
                setup.SaveAsXml(path);
                Data loaded = Data.LoadFromXml(path);

                Assert.Equal(2, loaded.LigthData.Count);
                DataItem light = loaded.LigthData[0];
                Assert.Equal((6, "Station", "Platform lamps", true, "lamp.png", false), (light.Adress, light.Headline, light.Description, light.Chance, light.IconFileName, light.Status));
                DataItem yard = loaded.LigthData[1];
                Assert.Equal((7, "Yard", "Yard lamps", false, "yard.png"), (yard.Adress, yard.Headline, yard.Description, yard.Chance, yard.IconFileName));
                DataItemSignal signal = Assert.Single(loaded.SignalData);
                Assert.Equal((10, true, 11, false, 12, true), (signal.AdressRed, signal.ChanceRed, signal.AdressGreen, signal.ChanceGreen, signal.AdressYellow, signal.ChanceYellow));
                Assert.Equal(("Entry", "Entry signal"), (signal.Headline, signal.Description));
                Assert.Equal(DataItemSignal.SignalTyp.three, signal.Typ);
                // Unlike the light's Status, the signal's yellow status is expected to be stored
                // and read back.
                Assert.Equal(DataItemSignal.SignalStatus.yellow, signal.Status);
                DataItemTrain train = Assert.Single(loaded.TrainData);
                // Speed 40 and Direction and Ligth true were set, but the loaded train shows 0,
                // false and false.
                Assert.Equal((3, "Shunter", "shunter.png", 0, false, false), (train.Adress, train.Description, train.IconFileName, train.Speed, train.Direction, train.Ligth));
            }
            finally
            {
                // Deleting in finally removes the file even when an assertion fails.
                File.Delete(path);
            }
        }

        [Fact]
        public void LoadingAMissingFileThrows()
        {
            // This random name is never written by the test, so loading it finds no file.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");

            Assert.Throws<FileNotFoundException>(() => Data.LoadFromXml(path));
        }
    }
}
