using System;
using System.Linq;
using System.Reflection;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using MilaLia.Core.Extensions;

namespace MilaLia.Core.Web.Style
{
    public abstract class BaseStyle<T> : IStyle where T: Control
    {
        /// <summary>
        /// One cache per styler, filled by its first TryInvokeMethod call.
        /// </summary>
        private MethodInfo[] myMethods;
        /// <summary>
        /// Kept among the class names in CustomTemplate to record that this styler styled the control.
        /// </summary>
        private string StyledMark { get { return "already_styled_" + GetType().Name; } }



        /// <summary>
        /// Implements a common applying process that styles each control only once.
        /// Two styling functions are separated: ApplyDefaultStyles, which applies 
        /// to all controls of same type T, and the named styles.
        /// A group of controls may share same class to be styled in a spacial way, so a methode to 
        /// "special treatment" needs to be defined with the name of the class, and when the control is
        /// styling this is also invoked. The rules for building the method is that they need to receive one 
        /// parameter of type T and they must all be private instance methods in the derived class. 
        /// </summary>
        /// <param name="c"></param>
        public void Apply(Control c)
        {
            if (this.AlreadyStyled(c))
                return;

            this.ForceApply(c);
        }

        /// <summary>
        /// Allows applying a styler, even if the control was already styled. 
        /// </summary>
        /// <param name="c">Control to apply the styler</param>
        public void ForceApply(Control c)
        {
            // Controls not of type T are ignored, so every styler can be run against every
            // control.
            if (!this.StylerValidFor(c))
                return;

            var ctrl = (T)c;

            this.ApplyDefaultStyles(ctrl);

            this.ApplyNamedStyles(ctrl);

            // Marking comes last, so a style that throws leaves the control unmarked and the next
            // Apply tries it again.
            this.MarkAsStyled(ctrl);
        }
 
        private bool StylerValidFor(Control c)
        {
            return (c as T) != null;
        }

        protected abstract void ApplyDefaultStyles(T c);

        private bool AlreadyStyled(Control c)
        {
            return this.GetStylesOf(c).Contains(StyledMark);
        }

        private string[] GetStylesOf(Control c)
        {
            // Class names are space-separated, and empty entries from repeated spaces are dropped.
            return c.CustomTemplate.Split(' ').Where(s => s.Trim() != "").ToArray();
             
        }
       
        private void MarkAsStyled(T c)
        {
            if (!GetStylesOf(c).Contains(StyledMark))
                c.CustomTemplate += " " + StyledMark;
        }
        private void ApplyNamedStyles(T c)
        {
            foreach (var styleName in GetStylesOf(c))
                TryInvokeMethod(styleName, c);
        }
        private void TryInvokeMethod(string methodName, T controlToStyle)
        {
            if (myMethods == null)
                myMethods = GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic);

            var method =
                myMethods.FirstOrDefault(m => m.Name.ToLower() == methodName.ToLower());

            if(method != null)
                method.Invoke(this, new object[] { controlToStyle });
        }

        

       
    }
}
