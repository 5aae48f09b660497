/// <summary>
/// The headset walker of the sand-play scene, which touch stops and starts through speed.
/// </summary>
public class controller_normal_game2 : controller {
}
