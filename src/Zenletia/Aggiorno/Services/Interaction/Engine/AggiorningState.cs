/*
 * Outcome states that IAggiorning.SelectTransformation returns and IAggiorning.State holds.
 */
namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    public enum AggiorningState
    {
        Abort,
        Cancel,
        OK,
        Undefine
    }
}
