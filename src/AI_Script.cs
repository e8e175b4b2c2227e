/// <summary>
/// First opponent script; its own type gives it separate static state.
/// </summary>
public class AI_Script : AI_Car<AI_Script> {
}
