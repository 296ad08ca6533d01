/*
 * systemctl unit sub-states numbered implicitly from Dead = 0 in declaration order, so inserting a
 * member shifts every later value; Unknown comes last.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum SystemctlSubState
{
    Dead,
    Condition,
    StartPre,
    Start,
    StartPost,
    Running,
    Exited,
    Reload,
    ReloadSignal,
    ReloadNotify,
    Stop,
    StopWatchdog,
    StopSigterm,
    StopSigkill,
    StopPost,
    FinalWatchdog,
    FinalSigterm,
    FinalSigkill,
    Failed,
    DeadBeforeAutoRestart,
    FailedBeforeAutoRestart,
    DeadResourcesPinned,
    AutoRestart,
    AutoRestartQueued,
    Cleaning,
    Unknown,
}
