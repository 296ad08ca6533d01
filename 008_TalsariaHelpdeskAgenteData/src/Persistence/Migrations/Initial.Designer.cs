using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Talsaria.Helpdesk.Agente.Data.Persistence.Migrations
{
    public partial class Initial : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "acesso_remoto");

            migrationBuilder.DropTable(
                name: "alerta_situacao");

            migrationBuilder.DropTable(
                name: "conexao_rede");

            migrationBuilder.DropTable(
                name: "configuracao");

            migrationBuilder.DropTable(
                name: "configuracao_monitoramento");

            migrationBuilder.DropTable(
                name: "dia_semana_tarefa_agendada");

            migrationBuilder.DropTable(
                name: "dia_tarefa_agendada");

            migrationBuilder.DropTable(
                name: "dispositivo");

            migrationBuilder.DropTable(
                name: "dispositivo_memoria");

            migrationBuilder.DropTable(
                name: "event_log");

            migrationBuilder.DropTable(
                name: "execucao_processo");

            migrationBuilder.DropTable(
                name: "informacoes_dispositivo");

            migrationBuilder.DropTable(
                name: "log");

            migrationBuilder.DropTable(
                name: "passo_monitoramento");

            migrationBuilder.DropTable(
                name: "periferico_dispositivo");

            migrationBuilder.DropTable(
                name: "personalizacao");

            migrationBuilder.DropTable(
                name: "placa_de_video");

            migrationBuilder.DropTable(
                name: "programa");

            migrationBuilder.DropTable(
                name: "sistema");

            migrationBuilder.DropTable(
                name: "unidade_armazenamento");

            migrationBuilder.DropTable(
                name: "windows_service");

            migrationBuilder.DropTable(
                name: "tarefa_agendada");

            migrationBuilder.DropTable(
                name: "parametro_monitoramento");
        }
    }
}
