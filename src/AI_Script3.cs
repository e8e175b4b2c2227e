/// <summary>
/// Fourth opponent script, tagged EnemyCar3, with its own static state.
/// </summary>
public class AI_Script3 : AI_Car<AI_Script3> {
}
