/// <summary>
/// Third opponent script, tagged EnemyCar2, with its own static state.
/// </summary>
public class AI_Script2 : AI_Car<AI_Script2> {
}
