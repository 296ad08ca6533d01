using System;
using System.Windows.Forms;
using Talsaria.Helpdesk.Dominio.Repositorio;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Linguagem;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Agente.SolicitacaoVNC
{
    /// <summary>
    /// Asks the user to allow the remote session the agent stored last in acesso_remoto. The
    /// answer is written to the session's status, where the agent reads it: an accepted session is
    /// an open one (2, listed by ListaAbertas), a refused one is marked 6. Closing the window
    /// without answering leaves the session as it was.
    /// </summary>
    public partial class frSolicitacao : Form
    {
        // Values of acesso_remoto.status, the same numbers the agent stores.
        private const int STATUS_EM_ANDAMENTO = 2;
        private const int STATUS_RECUSADA = 6;

        private SessaoRemota _sessao;

        public frSolicitacao()
        {
            InitializeComponent();
        }

        private void frSolicitacao_Load(object sender, EventArgs e)
        {
            try
            {
                using (var repositorio = new SessaoRemotaRepositorio())
                {
                    _sessao = repositorio.ObterUltima();
                }

                // With no request stored there is nothing to answer.
                if (_sessao == null)
                {
                    Close();
                    return;
                }

                lblTecnico.Text = string.Format("{0}: {1}", Resources.TECNICO, string.IsNullOrEmpty(_sessao.NomeUsuario) ? _sessao.Usuario : _sessao.NomeUsuario);
                lblEmpresa.Text = _sessao.Empresa;
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
                Close();
            }
        }

        private void btnAceitar_Click(object sender, EventArgs e)
        {
            Responder(STATUS_EM_ANDAMENTO, DialogResult.Yes);
        }

        private void btnRecusar_Click(object sender, EventArgs e)
        {
            Responder(STATUS_RECUSADA, DialogResult.No);
        }

        private void Responder(int status, DialogResult resultado)
        {
            try
            {
                _sessao.Status = status;
                using (var repositorio = new SessaoRemotaRepositorio())
                {
                    repositorio.Atualizar(_sessao);
                }

                Logger.Corrente.Info(string.Format("Sessão remota {0}: status {1}.", _sessao.Id, status));
                DialogResult = resultado;
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
            }

            Close();
        }
    }
}
