using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Talsaria.Helpdesk.Agente.Data.Persistence.Migrations
{
    public partial class Initial
        : Migration
    {
        public Initial()
        {
        }
    }
}
