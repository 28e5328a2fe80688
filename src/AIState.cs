/// <summary>
/// Lists the AI modes, numbered 0 to 3 in declaration order.
/// </summary>
public enum AIState
{
    Idle,             //--| 0
    Patrol,           //--| 1
    Attacking,        //--| 2
    TurnPosition         //--| 3
}
