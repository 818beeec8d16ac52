/*
 * Runs one piece of work plus an optional follow-up through the inherited StartAsyncTask. Each Run
 * overload stores the callbacks and their arguments in fields, then Start passes the private Run
 * as the work and RunAfter as the follow-up. Run records any exception text in _error, and
 * RunAfter then either shows that error or invokes the stored follow-up.
 */
using System;
using System.Globalization;
using System.Security.Principal;

namespace MilaLia.Core.Web
{
	public class ASyncTask : UserControlBase
	{
        private string _error;
        private Action _longTask;
        private Action<object> _longTaskWithParam;
        private object _paramTask;
        private Action _afterTask;
        private Action<object> _afterTaskWithParam;
        private object _paramAfterTask;
        private int _timeOut;
        private string _warning;
		private CultureInfo _uiCulture;

        /// <summary>
        /// The defaults are a 300-second limit, an empty warning and no culture; all three are
        /// passed unchanged to StartAsyncTask on every Start.
        /// </summary>
        public ASyncTask(int timeOutSeconds = 300, string warning = "", CultureInfo uiCulture = null)
		{
            _timeOut = timeOutSeconds;
            _warning = warning;
			_uiCulture = uiCulture;
		}

        /// <summary>
        /// Every overload resets all six callback and argument slots, so a callback left over from
        /// an earlier call never fires with the new task.
        /// </summary>
        public void Run(Action task)
        {
            _longTask = task;
            _longTaskWithParam = null;
            _paramTask = null;
            _afterTask = null;
            _afterTaskWithParam = null;
            _paramAfterTask = null;

            Start();
        }

        public void Run(Action<object> task, object param)
        {
            _longTask = null;
            _longTaskWithParam = task;
            _paramTask = param;
            _afterTask = null;
            _afterTaskWithParam = null;
            _paramAfterTask = null;

            Start();
        }

        public void Run(Action task, Action after)
        {
            _longTask = task;
            _longTaskWithParam = null;
            _paramTask = null;
            _afterTask = after;
            _afterTaskWithParam = null;
            _paramAfterTask = null;

            Start();
        }

        public void Run(Action<object> task, object param, Action after)
        {
            _longTask = null;
            _longTaskWithParam = task;
            _paramTask = param;
            _afterTask = after;
            _afterTaskWithParam = null;
            _paramAfterTask = null;

            Start();
        }

        public void Run(Action<object> task, object param, Action<object> after, object paramAfter)
        {
            _longTask = null;
            _longTaskWithParam = task;
            _paramTask = param;
            _afterTask = null;
            _afterTaskWithParam = after;
            _paramAfterTask = paramAfter;
            
            Start();
        }

        public void Run(Action task, Action<object> after, object paramAfter)
        {
            _longTask = task;
            _longTaskWithParam = null;
            _paramTask = null;
            _afterTask = null;
            _afterTaskWithParam = after;
            _paramAfterTask = paramAfter;

            Start();
        }

        private void Start()
        {
            StartAsyncTask(Run, RunAfter, _timeOut, _warning, _uiCulture);
        }

		private void Run()
        {
            _error = "";

            try 
            {
                // No overload sets both work delegates; the form that takes an argument is checked
                // first.
                if (_longTaskWithParam != null)
                    _longTaskWithParam(_paramTask);
                if (_longTask != null)
                    _longTask();
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; its full text, including the stack trace, is
                // reported later by RunAfter in place of the follow-up.
                _error = ex.ToString();
            }
            finally
            {
                // In the finally block so completion is signalled on success and on failure alike.
                SetAsyncTaskAsFinished();
            }
                    
		}
		
		private void RunAfter()
		{
			// Run reset _error to an empty string, so any other value means the work threw and no
			// follow-up runs.
			if (_error != "")
                ShowMessage(_error);
            else
            {
                if (_afterTaskWithParam != null)
                    _afterTaskWithParam(_paramAfterTask);
                if (_afterTask != null)
                    _afterTask();
            }
                
		}

        /// <summary>
        /// Does nothing by default, so error text is only displayed if a subclass overrides this.
        /// </summary>
        public virtual void ShowMessage(string msg)
        {
        }
	}
}
