/// <summary>
/// Second opponent script, tagged EnemyCarr, with its own static state.
/// </summary>
public class AI_Script1 : AI_Car<AI_Script1> {
}
