/// <summary>
/// Eight named states, declared from tee_put to bad_shot, values 0 to 7.
/// </summary>
public enum game_state {
	tee_put,
	prepare,
	input_state,
	shot_anim,
	ball_going,
	pre_put,
	victory,
	bad_shot
}
