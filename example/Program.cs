/*
 * Builds a small setup with one light, one signal and one locomotive, writes it to the file named
 * by the first argument, reads it back, prints every item and then sends a short command sequence
 * to the interface using the loaded addresses.
 */
using System;

namespace Train.Example
{
	public static class Program
	{
		/// <summary>
		/// Saves a small setup to the path given, loads it back, prints it and drives the layout with it.
		/// </summary>
		public static void Main(string[] args)
		{
			Data setup = new Data();
			setup.LigthData.Add(new DataItem { Adress = 6, Headline = "Station", Description = "Platform lamps" });
			setup.SignalData.Add(new DataItemSignal { AdressRed = 10, AdressGreen = 11, AdressYellow = 12, Headline = "Entry", Typ = DataItemSignal.SignalTyp.three });
			setup.TrainData.Add(new DataItemTrain { Adress = 3, Description = "Shunter" });
			// args[0] must be given; with no arguments this line throws before anything is saved.
			setup.SaveAsXml(args[0]);

			Data loaded = Data.LoadFromXml(args[0]);
			foreach (DataItem light in loaded.LigthData)
			{
				Console.WriteLine("Light {0} at {1}: {2}", light.Headline, light.Adress, light.Description);
			}
			foreach (DataItemSignal signal in loaded.SignalData)
			{
				Console.WriteLine("Signal {0} ({1} aspects) at {2}/{3}/{4}, {5}", signal.Headline, signal.Typ, signal.AdressRed, signal.AdressGreen, signal.AdressYellow, signal.Status);
			}
			foreach (DataItemTrain train in loaded.TrainData)
			{
				Console.WriteLine("Locomotive {0} at {1}", train.Description, train.Adress);
			}

			CommunicationToInterface.AllOn();
			// Indexing [0] relies on the loaded file holding at least the one light and one train
			// added above.
			CommunicationToInterface.Ligth(loaded.LigthData[0].Adress, true);
			CommunicationToInterface.TrainSpeed(loaded.TrainData[0].Adress, 0x8a);
			CommunicationToInterface.TrainStop(loaded.TrainData[0].Adress);
			CommunicationToInterface.AllOff();
		}
	}
}
