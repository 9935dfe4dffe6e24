using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Polenter.Serialization;

namespace BubbleBirds
{
    //Different game objects should derive from GameObject

    public class GameObject
    {
        /// <summary>
        /// The parameters object is held by reference, so the setters below change state shared
        /// with whoever passed it in.
        /// </summary>
        public GameObject(ObjectParams parameters)
        {
            GameParam = parameters;
        }

        public ObjectParams GameParam
        {
            get;
            set;
        }

        public GameObject ReferenceObject
        {
            get;
            set;
        }

        /// <summary>
        /// Separate from ReferenceObject; both are plain stored properties.
        /// </summary>
        public GameObject refObject
        {
            get;
            set;
        }

        public bool DragComplete
        {
            get;
            set;
        }

        public float NewX
        {
            get;
            set;
        }

        public float NewY
        {
            get;
            set;
        }

        public bool IsHit
        {
            get;
            set;
        }


        //Basic functiond  required by the object
        public virtual void Initialize()
        {
 
        }


        /// <summary>
        /// Default movement does nothing; derived objects draw themselves here as well as moving.
        /// </summary>
        public virtual void MoveObject()
        {

        }
        public virtual void SetPosition()
        {

        }

        public virtual void update()
        {
 
        }


        //Setting the speed of the object
        public void SetSpeed(int speed)
        {
            GameParam.Speed = speed;
        }

        //Setting the object active or viceversa for reusage of the objects
        public void SetActive(bool status)
        {
            // Inactive objects are skipped by MoveObject in the derived classes, so they can be
            // kept and reused.
            GameParam.IsObjectActive = status;
        }


        //Setting the freeze flag of the object
        public void SetFreeze(bool enable)
        {
            GameParam.Freeze = enable;
        }

      

         
    }
}
