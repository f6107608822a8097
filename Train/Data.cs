/*
 * Keeps three kinds of address-based items, plain items, signals with one address per colour, and
 * trains, in the lists of Data, and writes or reads the whole set as one XML document with
 * XmlSerializer. Public read/write properties become XML elements, while members marked XmlIgnore
 * are runtime-only and fall back to their defaults after a load. A caller fills or edits the
 * lists, calls SaveAsXml, and later gets a new instance from the static LoadFromXml.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;


namespace Train
{
    public class DataItem
    {

        private int adress;

        public int Adress { set { this.adress = value; } get { return this.adress; } }

        private string headline;

        public string Headline { set { this.headline = value; } get { return this.headline; } }

        private string description;

        public string Description { set { this.description = value; } get { return this.description; } }

        private bool chance;

        public bool Chance { set { this.chance = value; } get { return this.chance; } }

        private string iconName;

        public string IconFileName { set { this.iconName = value; } get { return this.iconName; } }

        private bool status;

        /// <summary>
        /// Status is left out of the XML, so every item read back by LoadFromXml starts with Status
        /// false.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool Status { set { this.status = value; } get { return this.status; } }
    }

    public class Data
    {

        /// <summary>
        /// Each list starts empty rather than null, so a new Data can be filled or saved at once.
        /// </summary>
        public List<DataItem> LigthData = new List<Train.DataItem>();

        public List<DataItemSignal> SignalData = new List<Train.DataItemSignal>();

        public List<DataItemTrain> TrainData = new List<Train.DataItemTrain>();

        /// <summary>
        /// XMl Datei für Eine Liste deren Tiefe 1 ist
        /// </summary>	
        public void SaveAsXml(string FilePath)
        {
            // Built from the runtime type, so an instance of a derived class is written with that
            // class's members and root element name.
            XmlSerializer Serializer = new XmlSerializer(this.GetType());
            // FileMode.Create replaces any existing file at FilePath, and the using block closes
            // the stream even when Serialize throws.
            using (Stream s = new FileStream(FilePath, FileMode.Create))
            {
                Serializer.Serialize(s, this);
            }
        }

        /// <summary>
        /// XMl Datei für Eine Liste deren Tiefe 1 ist
        /// </summary>	
        public static Data LoadFromXml(string FilePath)
        {
            // Reads with the Data type itself, so the root element of the file has to match Data
            // for Deserialize to succeed.
            XmlSerializer Serializer = new XmlSerializer(typeof(Data));
            // FileMode.Open throws if the file does not exist, and the stream is opened read-only.
            using (Stream s = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
            {
                // Returning inside the using block still disposes the stream before the caller
                // gets the result.
                Data Result = (Data)Serializer.Deserialize(s);
                return Result;
            }
        }
    }


    public class DataItemTrain
    {
        private int adress;

        public int Adress { set { this.adress = value; } get { return this.adress; } }

        private string description;

        public string Description { set { this.description = value; } get { return this.description; } }

        private string iconName;

        public string IconFileName { set { this.iconName = value; } get { return this.iconName; } }

        private int speed;

        /// <summary>
        /// Speed, Direction and Ligth are not saved, so after a load every train has Speed 0,
        /// Direction false and Ligth false.
        /// </summary>
        [XmlIgnoreAttribute()]
        public int Speed { set { this.speed = value; } get { return this.speed; } }

        private bool direction;

        [XmlIgnoreAttribute()]
        public bool Direction { set { this.direction = value; } get { return this.direction; } }

        private bool ligth;

        [XmlIgnoreAttribute()]
        public bool Ligth { set { this.ligth = value; } get { return this.ligth; } }
    }


    public class DataItemSignal
    {
        /// <summary>
        /// XmlSerializer writes enum values by member name, so renaming a member stops older files
        /// from loading.
        /// </summary>
        public enum SignalTyp
        {
            two,
            three
        }

        public enum SignalStatus
        {
            red,
            green,
            yellow
        }

        /// <summary>
        /// Each colour has its own address and Chance flag, and all three pairs are saved whatever
        /// Typ holds.
        /// </summary>
        private int adressRed;

        public int AdressRed { set { this.adressRed = value; } get { return this.adressRed; } }

        private bool chanceRed;

        public bool ChanceRed { set { this.chanceRed = value; } get { return this.chanceRed; } }

        private int adressGreen;

        public int AdressGreen { set { this.adressGreen = value; } get { return this.adressGreen; } }

        private bool chanceGreen;

        public bool ChanceGreen { set { this.chanceGreen = value; } get { return this.chanceGreen; } }

        private int adressYellow;

        public int AdressYellow { set { this.adressYellow = value; } get { return this.adressYellow; } }

        private bool chanceYellow;

        public bool ChanceYellow { set { this.chanceYellow = value; } get { return this.chanceYellow; } }

        private string headline;

        public string Headline { set { this.headline = value; } get { return this.headline; } }

        private string description;

        public string Description { set { this.description = value; } get { return this.description; } }

        private SignalTyp typ;

        public SignalTyp Typ { set { this.typ = value; } get { return this.typ; } }

        /// <summary>
        /// Unlike DataItem.Status, this Status has no XmlIgnore and is saved and restored; its
        /// default is red, the first member.
        /// </summary>
        private SignalStatus status;

        public SignalStatus Status { set { this.status = value; } get { return this.status; } }
    }


}
