/*
 * Runs one piece of work on the thread pool under a time limit and reports how it ended through at
 * most one callback, posted to the activity's UI thread. Execute arms a CancellationTokenSource
 * that cancels itself after timeout milliseconds, may show a progress dialog, runs
 * preExecuteActions on the calling thread and starts the work with the token. A continuation waits
 * for the work or the token, whichever ends first, and Conclui closes the dialog through Encerra
 * and picks the callback. Interrupt shares the interrompida flag with Conclui and Posta, so that
 * after it no callback runs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using SELDEBEXGestaoCore.Exceptions;

namespace CyvoVia.Implementations
{
    /// <summary>
    /// Executa uma tarefa em segundo plano: ações antes (na thread da tela), a tarefa (com tempo limite)
    /// e, ao final, a ação de conclusão ou a de cada tipo de exceção (das ações antes ou da tarefa),
    /// postadas na thread da tela.
    /// </summary>
    public class BackgroundTask
    {
        private readonly Activity activity;
        private readonly bool exibeProgresso;
        private readonly Action preExecuteActions;
        private readonly Action<CancellationToken> runInBackgroundActions;
        private readonly Action postExecuteActions;
        private readonly Action onCancelActions;
        private readonly Action<string> onErrorActions;
        private readonly Action<string> onValidationExceptionActions;
        private readonly Action<string> onCredencialExceptionActions;
        private readonly Action<string> onPermissaoExceptionActions;
        private readonly string mensagem;
        /// <summary>
        /// Milliseconds before the token is cancelled and the run is reported as cancelled; the
        /// default 60000 is one minute, and Timeout.Infinite (-1) never cancels.
        /// </summary>
        private readonly int timeout;

        private CancellationTokenSource cancelamento;
        private ProgressDialog progresso;
        private bool interrompida;

        /// <summary>
        /// Indica se a tarefa está em execução.
        /// </summary>
        public bool IsActive { get; private set; }

        public BackgroundTask(Activity activity, bool exibeProgresso, Action preExecuteActions, Action<CancellationToken> runInBackgroundActions,
            Action postExecuteActions, Action onCancelActions, Action<string> onErrorActions, Action<string> onValidationExceptionActions,
            Action<string> onCredencialExceptionActions, Action<string> onPermissaoExceptionActions, string mensagem = "", int timeout = 60000)
        {
            this.activity = activity;
            this.exibeProgresso = exibeProgresso;
            this.preExecuteActions = preExecuteActions;
            this.runInBackgroundActions = runInBackgroundActions;
            this.postExecuteActions = postExecuteActions;
            this.onCancelActions = onCancelActions;
            this.onErrorActions = onErrorActions;
            this.onValidationExceptionActions = onValidationExceptionActions;
            this.onCredencialExceptionActions = onCredencialExceptionActions;
            this.onPermissaoExceptionActions = onPermissaoExceptionActions;
            this.mensagem = mensagem;
            this.timeout = timeout;
        }

        /// <summary>
        /// Inicia a tarefa.
        /// </summary>
        public void Execute()
        {
            IsActive = true;
            interrompida = false;
            cancelamento = new CancellationTokenSource(timeout);
            CancellationToken ct = cancelamento.Token;

            if (exibeProgresso)
            {
                progresso = ProgressDialog.Show(activity, null, mensagem);
            }

            Task tarefa;
            // An exception from preExecuteActions or Task.Run becomes a faulted task, so the
            // background action does not start and Conclui reports the failure like any failure of
            // the work.
            try
            {
                preExecuteActions?.Invoke();
                tarefa = Task.Run(() => runInBackgroundActions(ct));
            }
            catch (Exception ex)
            {
                tarefa = Task.FromException(ex);
            }

            // Task.Delay with an infinite wait ends only when ct is cancelled, so WhenAny ends
            // when the work ends or at the timeout; it does not stop the work, which keeps running
            // unless it watches ct.
            Task.WhenAny(tarefa, Task.Delay(Timeout.Infinite, ct)).ContinueWith(t => Conclui(tarefa));
        }

        /// <summary>
        /// Interrompe a tarefa; nenhuma ação de conclusão é executada.
        /// </summary>
        public void Interrupt()
        {
            // Set before Cancel, because cancelling wakes the continuation and Conclui must
            // already see the flag and return.
            interrompida = true;
            cancelamento?.Cancel();
            Encerra();
        }

        private void Conclui(Task tarefa)
        {
            if (interrompida)
            {
                return;
            }
            Encerra();

            // A task still running here means the token fired first: with the default timeout,
            // work still busy after 60 s gives OperationCanceledException, while work done in 2 s
            // gives null and reaches postExecuteActions. GetBaseException unwraps the
            // AggregateException to the exception actually thrown.
            Exception ex = tarefa.IsCompleted ? tarefa.Exception?.GetBaseException() : new OperationCanceledException();
            // Cases are tested in order and the first matching type wins; anything unmatched goes
            // to onErrorActions with its message.
            switch (ex)
            {
                case null:
                    Posta(() => postExecuteActions?.Invoke());
                    break;
                case OperationCanceledException _:
                    Posta(() => onCancelActions?.Invoke());
                    break;
                case ValidationException _:
                    Posta(() => onValidationExceptionActions?.Invoke(ex.Message));
                    break;
                case CredencialException _:
                    Posta(() => onCredencialExceptionActions?.Invoke(ex.Message));
                    break;
                case PermissaoException _:
                    Posta(() => onPermissaoExceptionActions?.Invoke(ex.Message));
                    break;
                default:
                    Posta(() => onErrorActions?.Invoke(ex.Message));
                    break;
            }
        }

        private void Encerra()
        {
            IsActive = false;
            // Taking the dialog and clearing the field first means a later call finds null and
            // does not dismiss again; the dismissal itself is posted to the UI thread.
            ProgressDialog dialogo = progresso;
            progresso = null;
            if (dialogo != null)
            {
                activity.RunOnUiThread(() => dialogo.Dismiss());
            }
        }

        private void Posta(Action acao)
        {
            activity.RunOnUiThread(() =>
            {
                // Checked again on the UI thread, so an Interrupt that lands after Conclui has
                // chosen a callback but before it runs still suppresses it.
                if (!interrompida)
                {
                    acao();
                }
            });
        }
    }
}
