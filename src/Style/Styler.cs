using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Gizmox.WebGUI.Forms;
using MilaLia.Core.Extensions;

namespace MilaLia.Core.Web.Style
{
    /// <summary>
    /// This class makes visual presentation more easy, by simplifying the visual applyance of styles
    /// from Gizmox. It's very straight forward and relies on a separation of concerns between two parts: 
    /// A "Styler" class to define what are the rules to stylizing controls 
    /// of a certain Type (whether it is all controls of that Type or those of a certain group - class).
    /// </summary>
    public static class Styler
    {
        /// <summary>
        /// Null until EnableWith runs. Apply and ForceApply do nothing before that.
        /// </summary>
        private static List<IStyle> stylers;

        /// <summary>
        /// The assembly that holds the definition of the styles in an implementer of IStyle (any w/o IStyle is ignored)
        /// </summary>
        /// <param name="ass"></param>
        public static void EnableWith(Assembly ass)
        {
            InitializeStylers(ass);
        }
        private static Type IStyleInterface = typeof(IStyle);


        public static void ForceApply(Control control)
        {
            if (stylers == null)
                return;

            stylers.ForEach(s => s.ForceApply(control));

            ForceApplyRecursion(control);

        }

        /// <summary>
        /// Lists every non-public instance method of each styler, which includes the named style
        /// methods. EnableWith must have run first.
        /// </summary>
        public static String ListStylers()
        {
            var sMethodTemplate = "{0}.{1}.{2}";
            var report = new StringBuilder();

            foreach (var style in stylers)
            {
                var sType = style.GetType();
                var myMethods = sType.GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).ToList();
                myMethods.ForEach(m=> report.AppendLine(sMethodTemplate.FormatWith(sType.Namespace, sType.Name, m.Name)));
            }

            return report.ToString();
        }

        internal static void Apply(Control theForm)
        {
            if (stylers == null)
                return;

            stylers.ForEach(s => s.Apply(theForm));

            ApplyRecursion(theForm);

        }



        /// <summary>
        /// Depth first: a control's descendants are styled before the control itself.
        /// </summary>
        private static void ApplyRecursion(Control theForm)
        {
            foreach (Control c in theForm.Controls)
            {
                if (c.HasChildren)
                    ApplyRecursion(c);

                stylers.ForEach(s => s.Apply(c));
            }
        }

        private static void ForceApplyRecursion(Control theForm)
        {
            foreach (Control c in theForm.Controls)
            {
                if (c.HasChildren)
                    ForceApplyRecursion(c);

                stylers.ForEach(s => s.ForceApply(c));
            }
        }
        private static void InitializeStylers(Assembly ass)
        {
            stylers = new List<IStyle>();

            try
            {
                var implementors = ass.GetImplementors(IStyleInterface);

                // Ordered by the inheritance depth of the control type each styler handles, so
                // stylers for more derived types run later.
                foreach (var t in implementors.OrderBy(i => StyleDepth(i)))
                    stylers.Add(Activator.CreateInstance(t) as IStyle);
            }
            catch (ReflectionTypeLoadException ex)
            {
                // The loader messages are folded in because the outer message alone does not say
                // which types failed to load.
                var exs = string.Join(Environment.NewLine, ex.LoaderExceptions.Select(x => x.Message));
                throw new Exception("ReflectionTypeLoadException" + ex.Message + Environment.NewLine + exs);
            }

        }
        private static int StyleDepth(Type t)
        {
            var args = t.BaseType.GetGenericArguments();

            // A base type with no generic arguments gives depth 0, which places that styler first.
            if (args.Length == 0)
                return 0;

            return args[0].InheritanceDepth();
        }

    }  

}
