using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input; 
namespace BubbleBirds
{
    /*
     Content Manager that doesn't discard content after use. ReloadAsset function is used after device reactivates after onPause. 
     The class supports only content load not unload(which is handled by parent class mostly)
     */
    public class ContentBackup : ContentManager
    {

        //All holding variables 
        Dictionary<string, Texture2D> m_textures = new Dictionary<string, Texture2D>();
        Dictionary<string, SpriteFont> m_spriteFonts = new Dictionary<string, SpriteFont>();

        public ContentBackup(IServiceProvider serviceProvider)
            :
            base(serviceProvider)
        {
        }

        public ContentBackup(IServiceProvider serviceProvider, string rootDirectory)
            :
            base(serviceProvider, rootDirectory)
        {
        }

        //Texture Loading
        public Texture2D LoadTexture(string assetName)
        {
            //Loading the texture
            Texture2D result = base.Load<Texture2D>(assetName);

            //Storing the content with the help of dictionaries
            if (!m_textures.ContainsKey(assetName))
            {
                // Only the first load of a name is recorded; later loads of the same name return
                // what the base manager gives and leave the stored entry as it was.
                m_textures.Add(assetName, result);
            }

            return result;
        }

        //Font Loading
        public SpriteFont LoadFont(string assetName)
        {
            SpriteFont result = base.Load<SpriteFont>(assetName);
            if (!m_spriteFonts.ContainsKey(assetName))
            {
                m_spriteFonts.Add(assetName, result);
            }
            return result;
        }

        //Intialzing all the contents that were required in the previous session/ before gamewent off
        public void ReloadAssets()
        {
            //Loading all the textures that was already present
            foreach (KeyValuePair<string, Texture2D> pair in m_textures)
            {
                // Null entries are skipped so a failed or cleared asset is not reloaded.
                if (pair.Value != null)
                {
                    ReloadAsset<Texture2D>(pair.Key, pair.Value);
                }
            }
            // Fonts are reloaded here but not in ReloadGraphicsAssets, so calling ReloadAssets is
            // the only way they are refreshed.
            foreach (KeyValuePair<string, SpriteFont> pair in m_spriteFonts)
            {
                if (pair.Value != null)
                {
                    ReloadAsset<SpriteFont>(pair.Key, pair.Value);
                }
            }
        }

        //Reloading all stored textures when the graphics assets are reloaded
        protected override void ReloadGraphicsAssets()
        {
            // The base reload runs first, then every recorded texture is reloaded into its
            // existing instance by name.
            base.ReloadGraphicsAssets();
            foreach (KeyValuePair<string, Texture2D> pair in m_textures)
            {
                if (pair.Value != null)
                {
                    ReloadAsset(pair.Key, pair.Value);
                }
            }
        }
         
    }
}
