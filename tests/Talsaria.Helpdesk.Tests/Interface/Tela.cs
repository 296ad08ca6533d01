using System.Reflection;
using System.Windows.Forms;

namespace Talsaria.Helpdesk.Tests.Interface
{
    /// <summary>
    /// Drives a screen as the window does: shown in a form (which runs its Load), its controls
    /// and handlers reached by name.
    /// </summary>
    internal static class Tela
    {
        private const BindingFlags MEMBROS = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static Form Mostrar(Control tela)
        {
            var janela = new Form { ClientSize = tela.Size };
            janela.Controls.Add(tela);
            janela.Show();
            Application.DoEvents();
            return janela;
        }

        public static T Campo<T>(object objeto, string nome)
        {
            return (T)objeto.GetType().GetField(nome, MEMBROS).GetValue(objeto);
        }

        public static void Definir(object objeto, string nome, object valor)
        {
            objeto.GetType().GetField(nome, MEMBROS).SetValue(objeto, valor);
        }

        /// <summary>
        /// Runs an event handler of the screen, as a click on its control does.
        /// </summary>
        public static void Clicar(object objeto, string manipulador, object remetente = null, System.EventArgs argumentos = null)
        {
            objeto.GetType().GetMethod(manipulador, MEMBROS).Invoke(objeto, new[] { remetente ?? objeto, argumentos ?? System.EventArgs.Empty });
        }
    }
}
