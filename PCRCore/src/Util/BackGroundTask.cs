/*
 * Runs a caller-supplied unit of work and sends its outcome to callbacks: post-execute on success,
 * or the handler matching the exception type, with unexpected types going to the error handler as
 * full text. Execute and ExecuteDominio start the work on the thread pool with a fresh
 * CancellationTokenSource that fires after CancelAfterMiliseconds. ExecuteMulti runs synchronously
 * on the caller's thread with a token the caller owns. Each constructor fills a different set of
 * callbacks, so the one chosen decides which run method has a delegate to call. IsActive is true
 * from the start of a run until its finally block.
 */
using PCRCore.Exceptions;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace PCRCore.Util
{
    /// <summary>
    /// Callbacks are invoked on the thread that runs the work, which for Execute and ExecuteDominio
    /// is a thread-pool thread, so callers that touch the UI must marshal back themselves.
    /// </summary>
    internal class BackGroundTask
    {
        public Action MyOnPreExecute { get; private set; }
        // Execute MyRunInBackGround with ThreadPool
        public Action<CancellationToken> MyRunInBackGround { get; private set; }
        /// <summary>
        /// Called only by ExecuteDominio and ExecuteMulti, with the same token the run checks and
        /// the domain passed to those methods.
        /// </summary>
        public Action<CancellationToken, string> MyRunInBackGroundWithDominio { get; private set; }
        public Action MyOnPostExecute { get; private set; }
        public Action MyOnCancel { get; private set; }
        public Action<string> MyOnError { get; private set; }
        public Action<string> MyOnValidationException { get; private set; }
        public Action<string> MyOnCredencialException { get; private set; }
        /// <summary>
        /// Receives the exception message and a domain; Execute passes string.Empty as the domain
        /// because it has none.
        /// </summary>
        public Action<string, string> MyOnCredencialExceptionWithDominio { get; private set; }
        public Action<string> MyOnPermissaoException { get; private set; }
        public Action<string> MyOnPCRException { get; private set; }
        public Action<string> MyOnServidorException { get; private set; }
        // Cancel action if takes more than "Miliseconds"
        public int CancelAfterMiliseconds { get; private set; }
        /// <summary>
        /// Replaced on every Execute or ExecuteDominio call, so cancelling it from outside affects
        /// only the most recent run; ExecuteMulti neither creates nor uses it.
        /// </summary>
        public CancellationTokenSource MyCancellationTokenSource;
        public bool IsActive { get; private set; }
        public string Dominio { get; private set; }
        /// <summary>
        /// Pairs with Execute: it sets MyRunInBackGround and the domain-less credential handler and
        /// leaves pre- and post-execute null, so a successful run fires no callback.
        /// </summary>
        public BackGroundTask(Action<CancellationToken> myRunInBackGround,
                Action myOnCancel,
                Action<string> myOnError,
                Action<string> myOnValidationException,
                Action<string> myOnCredencialException,
                Action<string> myOnPermissaoException,
                Action<string> myOnPCRException,
                Action<string> myOnServidorException,
                int cancelAfterMiliseconds = 20000)
        {
            MyRunInBackGround = myRunInBackGround;
            MyOnCancel = myOnCancel;
            MyOnError = myOnError;
            MyOnValidationException = myOnValidationException;
            MyOnCredencialException = myOnCredencialException;
            MyOnPermissaoException = myOnPermissaoException;
            CancelAfterMiliseconds = cancelAfterMiliseconds;
            MyOnPCRException = myOnPCRException;
            MyOnServidorException = myOnServidorException;
        }
        /// <summary>
        /// Also pairs with Execute, but credential failures go to the handler that also takes a
        /// domain, and the permission handler may be left null.
        /// </summary>
        public BackGroundTask(Action myOnPreExecute,
                Action<CancellationToken> myRunInBackGround,
                Action myOnPostExecute,
                Action myOnCancel,
                Action<string> onError,
                Action<string> myOnValidationException = null,
                Action<string> onPCRException = null,
                Action<string, string> onCredencialException = null,
                Action<string> onServidorException = null,
                Action<string> onPermissaoException = null,
                int cancelAfterMiliseconds = 20000)
        {
            MyOnPreExecute = myOnPreExecute;
            MyRunInBackGround = myRunInBackGround;
            MyOnPostExecute = myOnPostExecute;
            MyOnCancel = myOnCancel;
            MyOnError = onError;
            MyOnValidationException = myOnValidationException;
            MyOnCredencialExceptionWithDominio = onCredencialException;
            MyOnPermissaoException = onPermissaoException;
            CancelAfterMiliseconds = cancelAfterMiliseconds;
            MyOnPCRException = onPCRException;
            MyOnServidorException = onServidorException;
        }
        /// <summary>
        /// Pairs with ExecuteDominio and ExecuteMulti, which call MyRunInBackGroundWithDominio
        /// without a null check.
        /// </summary>
        public BackGroundTask(Action myOnPreExecute,
                Action<CancellationToken, string> myRunInBackGroundWithDominio,
                Action myOnPostExecute,
                Action myOnCancel,
                Action<string> onError,
                Action<string> myOnValidationException = null,
                Action<string> onPCRException = null,
                Action<string, string> onCredencialException = null,
                Action<string> onServidorException = null,
                Action<string> onPermissaoException = null,
                int cancelAfterMiliseconds = 20000,
                string dominio = "")
        {
            MyOnPreExecute = myOnPreExecute;
            MyRunInBackGroundWithDominio = myRunInBackGroundWithDominio;
            MyOnPostExecute = myOnPostExecute;
            MyOnCancel = myOnCancel;
            MyOnError = onError;
            MyOnValidationException = myOnValidationException;
            MyOnCredencialExceptionWithDominio = onCredencialException;
            MyOnPermissaoException = onPermissaoException;
            CancelAfterMiliseconds = cancelAfterMiliseconds;
            MyOnPCRException = onPCRException;
            MyOnServidorException = onServidorException;
            Dominio = dominio;
        }
        /// <summary>
        /// Runs on the caller's thread with the caller's token, and no timeout is scheduled here,
        /// so any time limit must come from the caller's token source; MyOnPreExecute is not
        /// called.
        /// </summary>
        public void ExecuteMulti(CancellationToken ct, string dominio)
        {
            IsActive = true;
            try
            {
                MyRunInBackGroundWithDominio(ct, dominio);
                // Turns a run that finished after cancellation was requested into MyOnCancel
                // instead of MyOnPostExecute; for example, work that ignores the token and ends
                // after the caller cancelled still reports as cancelled.
                ct.ThrowIfCancellationRequested();
                MyOnPostExecute?.Invoke();
            }
            catch (PcrException e)
            {
                MyOnPCRException?.Invoke(e.Message);
            }
            catch (OperationCanceledException)
            {
                MyOnCancel?.Invoke();
            }
            catch (ValidationException e)
            {
                MyOnValidationException?.Invoke(e.Message);
            }
            catch (CredencialException e)
            {
                MyOnCredencialExceptionWithDominio?.Invoke(e.Message, dominio);
            }
            catch (PermissaoException e)
            {
                // Permission, server, error and unexpected exceptions go to App Center crash
                // reporting before their callback; PCR, cancellation, validation and credential
                // ones do not.
                BaseAppCenter.AppCrash(e);
                MyOnPermissaoException?.Invoke(e.Message);
            }
            catch (ServidorException e)
            {
                BaseAppCenter.AppCrash(e);
                MyOnServidorException?.Invoke(e.Message);
            }
            catch (ErroException e)
            {
                BaseAppCenter.AppCrash(e);
                MyOnError?.Invoke(e.Message);
            }
            catch (Exception e)
            {
                BaseAppCenter.AppCrash(e);
                // Unexpected exceptions pass ToString(), which includes the type and stack trace,
                // whereas the typed ones pass only Message.
                MyOnError?.Invoke(e.ToString());
            }
            finally
            {
                IsActive = false;
            }
        }
        public void ExecuteDominio(string dominio)
        {
            IsActive = true;
            // A new source for each call; its timer is armed at the end of the method, after the
            // task has been queued.
            MyCancellationTokenSource = new CancellationTokenSource();
            CancellationToken ct = MyCancellationTokenSource.Token;

            Task.Run(() =>
            {
                try
                {
                    // These checks make a cancellation that arrives before or after the task starts
                    // skip pre-execute and the work and land in MyOnCancel.
                    ct.ThrowIfCancellationRequested();
                    MyOnPreExecute?.Invoke();
                    ct.ThrowIfCancellationRequested();
                    // Cancellation during the work is noticed only if the delegate observes ct;
                    // there is no check afterwards, so post-execute runs whenever the delegate
                    // returns normally.
                    MyRunInBackGroundWithDominio(ct, dominio);
                    MyOnPostExecute?.Invoke();
                }
                catch (PcrException e)
                {
                    MyOnPCRException?.Invoke(e.Message);
                }
                catch (OperationCanceledException)
                {
                    MyOnCancel?.Invoke();
                }
                catch (ValidationException e)
                {
                    MyOnValidationException?.Invoke(e.Message);
                }
                catch (CredencialException e)
                {
                    // On this path credential failures are also sent to crash reporting, unlike in
                    // Execute and ExecuteMulti.
                    BaseAppCenter.AppCrash(e);
                    MyOnCredencialExceptionWithDominio?.Invoke(e.Message, dominio);
                }
                catch (PermissaoException e)
                {
                    BaseAppCenter.AppCrash(e);
                    MyOnPermissaoException?.Invoke(e.Message);
                }
                catch (ErroException e)
                {
                    BaseAppCenter.AppCrash(e);
                    MyOnError?.Invoke(e.Message);
                }
                catch (ServidorException e)
                {
                    BaseAppCenter.AppCrash(e);
                    MyOnServidorException?.Invoke(e.Message);
                }
                catch (Exception e)
                {
                    BaseAppCenter.AppCrash(e);
                    MyOnError?.Invoke(e.ToString());
                }
                finally
                {
                    IsActive = false;
                }
            });
            // Starts the countdown: with the default of 20000 the token is cancelled 20 seconds
            // after this line, whether or not the work has finished.
            MyCancellationTokenSource.CancelAfter(CancelAfterMiliseconds);
        }
        /// <summary>
        /// Same flow as ExecuteDominio, but it calls MyRunInBackGround, which the first two
        /// constructors set.
        /// </summary>
        public void Execute()
        {
            IsActive = true;
            MyCancellationTokenSource = new CancellationTokenSource();
            CancellationToken ct = MyCancellationTokenSource.Token;

            Task.Run(() =>
            {
                try
                {
                    ct.ThrowIfCancellationRequested();
                    MyOnPreExecute?.Invoke();
                    ct.ThrowIfCancellationRequested();
                    MyRunInBackGround(ct);
                    MyOnPostExecute?.Invoke();
                }
                catch (PcrException e)
                {
                    MyOnPCRException?.Invoke(e.Message);
                }
                catch (OperationCanceledException)
                {
                    MyOnCancel?.Invoke();
                }
                catch (ValidationException e)
                {
                    MyOnValidationException?.Invoke(e.Message);
                }
                catch (CredencialException e)
                {
                    // Both credential handlers are tried because either of the first two
                    // constructors may have set one; the unset one is null and skipped.
                    MyOnCredencialException?.Invoke(e.Message);
                    MyOnCredencialExceptionWithDominio?.Invoke(e.Message, string.Empty);
                }
                catch (PermissaoException e)
                {
                    // Permission failures are not sent to crash reporting on this path.
                    MyOnPermissaoException?.Invoke(e.Message);
                }
                catch (ErroException e)
                {
                    BaseAppCenter.AppCrash(e);
                    MyOnError?.Invoke(e.Message);
                }
                catch (ServidorException e)
                {
                    BaseAppCenter.AppCrash(e);
                    MyOnServidorException?.Invoke(e.Message);
                }
                catch (Exception e)
                {
                    BaseAppCenter.AppCrash(e);
                    MyOnError?.Invoke(e.ToString());
                }
                finally
                {
                    // Runs after whichever callback fired, so a callback still sees IsActive as
                    // true.
                    IsActive = false;
                }
            });
            MyCancellationTokenSource.CancelAfter(CancelAfterMiliseconds);
        }
    }
}
