/*
 * Extension helpers for web controls and requests: recursive disposal and lookup in a control
 * tree, focusing a control in its application context, and reading the caller's IP address. The IP
 * lookups chain from Control to IContext to HttpRequest, each returning a fixed text marker
 * instead of null when a link in the chain is missing. The request overload checks forwarding
 * headers in a fixed order before falling back to the direct address.
 */
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Forms;
using System.Web;
using System.Linq;
using System.Collections.Specialized;

namespace MilaLia.Core.Web.Extensions.UI
{
    public static class General
    {
        public static void DisposeChildren(this Control control)
        {
            // A disposed child leaves the collection, so a copy is walked.
            foreach(Control child in control.Controls.Cast<Control>().ToArray()) {
                //dispose all children first.
                if (child.HasChildren) child.DisposeChildren();
                child.Dispose();
            }
        }

        /// <summary>
        /// Delegates to the IContext overload, so the same null markers apply.
        /// </summary>
        public static string GetCallerIPByContext(this IContext context)
        {
            return context.GetCallerIP();
        }

        /// <summary>
        /// Header precedence is CF-Connecting-IP, then True-Client-IP, then X-Forwarded-For, then
        /// UserHostAddress; the first non-empty value wins.
        /// </summary>
        public static string GetCallerIP(this HttpRequest request)
        {
            // Callers get a readable marker string rather than null for each failure case.
            if (request == null) return "no_request";

            try
            {
                // Test Cloudflare header
                var results = GetFirstFromHeader(request.Headers, "CF-Connecting-IP");
                if (!string.IsNullOrEmpty(results)) return results;

                // Test True-Client-IP
                results = GetFirstFromHeader(request.Headers, "True-Client-IP");
                if (!string.IsNullOrEmpty(results)) return results;

                // Test X-Forwarded-For header
                results = GetFirstFromHeader(request.Headers, "X-Forwarded-For");
                if (!string.IsNullOrEmpty(results)) return results;

                // fallback
                return request.UserHostAddress;
            }
            catch
            {
                // Any exception while reading headers or the address yields this marker instead of
                // propagating.
                return "no_userhostaddress";
            }
        }

        /// <summary>
        /// Checks the context, its HttpContext and its Request in order, returning a distinct
        /// marker for whichever is missing first.
        /// </summary>
        public static string GetCallerIP(this IContext context)
        {
            if (context == null) return "no_context";
            if (context.HttpContext == null) return "no_httpcontext";
            if (context.HttpContext.Request == null) return "no_request";

            return context.HttpContext.Request.GetCallerIP();
        }

        public static string GetCallerIP(this Control control)
        {
            if (control == null) return "no_control";
            if (control.Context == null) return "no_context";

            return control.Context.GetCallerIP();
        }

        /// <summary>
        /// Returns an empty string when the header is absent, which the callers' IsNullOrEmpty
        /// checks treat as "try the next header".
        /// </summary>
        private static string GetFirstFromHeader(NameValueCollection headers, string header)
        {
            string[] values = headers.GetValues(header);

            if (values == null || values.Length == 0) return string.Empty;

            return values.First();
        }


        /// <summary>
        /// Looks for a control inside other control recursivelly.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent"></param>
        /// <param name="controlName"></param>
        /// <returns></returns>
        public static T FindControl<T>(this Control parent, string controlName) where T : Control
        {
            // Depth-first search that tests the parent itself before its children; the first
            // control of type T with a matching name is returned, or null when none matches.
            T ctrl = parent as T;

            if (ctrl != null)
                if (ctrl.Name == controlName)
                    return ctrl;

            if (!parent.HasChildren)
                return null;

            foreach (Control control in parent.Controls)
            {
                var result = control.FindControl<T>(controlName);

                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Applies the control focus and sets this component as focused for the application context
        /// </summary>
        /// <param name="control"></param>
        public static void FocusSure(this Control control)
        {
            // The application context is taken from the control's form, not from the control.
            var frm = control.Form;
            var appCtx = frm.Context as IApplicationContext;

            control.Focus();

            // SetFocused is only called when the form's context implements IApplicationContext;
            // otherwise just Focus applies.
            if (appCtx != null)
                appCtx.SetFocused(control, true);
        }
    }
}
