/*
 * Saves and loads the player's progress as one GameData object, using SharpSerializer with a file
 * named BubbleBirds.xml in the ApplicationData folder. Both methods build the same path, and
 * neither lets an exception escape to the caller.
 */
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace BubbleBirds
{
    [Serializable]
    public class GameData
    {
        [XmlAttribute("LevelNumber")]
        public List<int> LevelNumber
        { get; set; }

        [XmlAttribute("LevelCompleted")]
        public int LevelCompleted
        { get; set; }

        [XmlAttribute("Score")]
        public int Score
        { get; set; }
    }
    /// <summary>
    /// Save and LoadData must agree on the path, since each method builds it separately.
    /// </summary>
    class SerializeData
    {
        /// <summary>
        /// Any failure, such as an unwritable folder, is swallowed silently, so the caller cannot
        /// tell whether the save worked.
        /// </summary>
        public void Save(GameData data)
       {
            try
            {
                 Environment.SpecialFolder storageLocation = Environment.SpecialFolder.ApplicationData;
                 string filePath = Path.Combine(Environment.GetFolderPath(storageLocation), "BubbleBirds.xml");
                 var sharpSerializer = new SharpSerializer();           
                 sharpSerializer.Serialize(data, filePath);
                 }
            catch (Exception)
            {}
        }

        public GameData LoadData()
        {
            try
            {
                Environment.SpecialFolder storageLocation = Environment.SpecialFolder.ApplicationData;
                string filePath = Path.Combine(Environment.GetFolderPath(storageLocation), "BubbleBirds.xml");
                var deserializer = new SharpSerializer();
                return (GameData)deserializer.Deserialize(filePath);
            }
            catch (Exception)
            {
                // On any load failure, such as a missing file, a fresh GameData is returned. Its
                // LevelNumber list is null and its LevelCompleted and Score are 0.
                return new GameData();
            }


        }
    }
}
