/// <summary>
/// The sheep level's horn trigger under the name GameManagerzz reads: HornTrigger itself, so both
/// names share one MissionFailedbool.
/// </summary>
public class SheepHornTrigger : HornTrigger {
}
