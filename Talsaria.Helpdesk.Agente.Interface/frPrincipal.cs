using Talsaria.Helpdesk.Agente.Interface.Telas;
using Talsaria.Helpdesk.Linguagem;
using Talsaria.Helpdesk.Model;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Talsaria.Helpdesk.Agente.Interface
{
    /// <summary>
    /// The window that holds the screens. It opens on the dashboard and swaps the screen shown as
    /// the screens' events say; the buttons on the left open the screens no event leads to. The new
    /// ticket has a window of its own, which its Cancel hides.
    /// </summary>
    public class frPrincipal : Form
    {
        private readonly Panel _tela = new Panel { Dock = DockStyle.Fill };
        private Form _janelaNovoChamado;

        public frPrincipal()
        {
            var menu = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 150, FlowDirection = FlowDirection.TopDown };
            menu.Controls.Add(botao(Resources.DASHBOARD_TITULO, mostraDashboard));
            menu.Controls.Add(botao(Resources.NOVO_CHAMADO, mostraNovoChamado));
            menu.Controls.Add(botao(Resources.AJUDA, () => mostra(new ajuda())));
            menu.Controls.Add(botao("Informações", () => mostra(new informacoes())));
            menu.Controls.Add(botao(Resources.MEU_PERFIL, () => mostra(new perfil())));

            // The screens scale with the font they were drawn for; the window scales with them.
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "Client Helpdesk";
            this.ClientSize = new Size(150 + 716, 479);
            this.Controls.Add(_tela);
            this.Controls.Add(menu);
            this.ResumeLayout(false);

            mostraDashboard();
        }

        private static Button botao(string texto, Action abrir)
        {
            var botao = new Button { Text = texto, Width = 140, Height = 36 };
            botao.Click += (sender, e) => abrir();
            return botao;
        }

        /// <summary>
        /// The screen that raised the event may still be running its handler, so the one replaced
        /// is disposed only after it returns.
        /// </summary>
        private void mostra(Control tela)
        {
            var anteriores = _tela.Controls.Cast<Control>().ToList();
            _tela.Controls.Clear();
            foreach (Control anterior in anteriores)
            {
                BeginInvoke(new Action(anterior.Dispose));
            }

            tela.Dock = DockStyle.Fill;
            _tela.Controls.Add(tela);
        }

        private void mostraDashboard()
        {
            var tela = new dashboard();
            tela.clicouNaDashboard += (sender, e) => mostraLista(e.tipoChamado);
            mostra(tela);
        }

        private void mostraLista(FiltroChamado filtro)
        {
            var tela = new listagemChamados { statusChamado = filtro };
            tela.voltou += (sender, e) => mostraDashboard();
            tela.selecionouChamado += (sender, e) => mostraDetalhes(e.chamado, e.statusChamado);
            mostra(tela);
        }

        private void mostraDetalhes(Chamado chamado, FiltroChamado filtro)
        {
            var tela = new detalhesChamado { chamado = chamado, statusChamado = filtro };
            tela.voltou += (sender, e) => mostraLista(e.tipoChamado);
            mostra(tela);
        }

        /// <summary>
        /// Shows the new ticket's window again, with the fields its Cancel kept; once the ticket is
        /// created that window goes, after the screen's handler returns.
        /// </summary>
        private void mostraNovoChamado()
        {
            if (_janelaNovoChamado == null || _janelaNovoChamado.IsDisposed)
            {
                var tela = new novoChamado();
                var janela = new Form { Text = Resources.NOVO_CHAMADO, ClientSize = tela.Size };
                janela.Controls.Add(tela);
                tela.criouChamado += (sender, e) =>
                {
                    _janelaNovoChamado = null;
                    janela.Hide();
                    mostraLista(FiltroChamado.MeusChamados);
                    MessageBox.Show(this, e.mensagem, e.titulo);
                    BeginInvoke(new Action(janela.Dispose));
                };
                _janelaNovoChamado = janela;
            }

            _janelaNovoChamado.WindowState = FormWindowState.Normal;
            _janelaNovoChamado.Show();
            _janelaNovoChamado.Activate();
        }
    }
}
