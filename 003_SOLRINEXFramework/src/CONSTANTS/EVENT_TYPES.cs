/*
 * Numbers driving events from 1 to 25 with no gaps. None is 0, so default(EVENT_TYPES) or an unset
 * field holds a value outside the named members.
 */
namespace SOLRINEX.Framework.CONSTANTS
{
    public enum EVENT_TYPES
    {
        Braking = 1,
        Accelerating = 2,
        Braking_into_turn = 3,
        Accelerate_into_turn = 4,
        Accelerate_while_in_turn = 5,
        Sudden_brake_in_turn = 6,
        Turning = 7,
        Accelerate_while_in_turn2 = 8,
        Braking_while_in_turn = 9,
        Accelerate_while_exiting_turn = 10,
        Braking__while_exiting_turn = 11,
        Lane_change = 12,
        Bypass = 13,
        Lane_Handling = 14,
        Trip_start = 15,
        Trip_end = 16,
        Estimated_trip_start = 17,
        Estimated_trip_end = 18,
        Speed_alert = 19,
        Collision_Suspect = 20,
        U_Turn = 21,
        Braking_Driving_Forward = 22,
        Braking_Driving_Backwards = 23,
        Extreme_Braking = 24,
        /// <summary>
        /// Casting an int outside 1–25 still gives an EVENT_TYPES value. Enum.IsDefined tells
        /// whether it names a member.
        /// </summary>
        Extreme_Acceleration=25,
    }
}
