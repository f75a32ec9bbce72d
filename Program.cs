// Does the engine's part for PlayerCarController: builds the car, runs its frames and feeds it keys.
using System;
using UnityEngine;

// Replays each argument, keys then a colon and a step count, on one car; a step is one 0.02 s
// FixedUpdate then three Updates sharing that time.
var car = new PlayerCarController();
car.rigidbody = new Rigidbody { mass = 5 };
car.SendMessage("Start");
foreach (var arg in args)
{
    var keys = arg.Split(':')[0];
    Input.axes["Vertical"] = keys.Contains('w') ? 1 : keys.Contains('s') ? -1 : 0;
    Input.axes["Horizontal"] = keys.Contains('d') ? 1 : keys.Contains('a') ? -1 : 0;
    Input.keys.Clear();
    if (keys.Contains('b')) Input.keys.Add(KeyCode.Space);
    for (int step = 0; step < int.Parse(arg.Split(':')[1]); step++)
    {
        Time.deltaTime = 0.02f;
        car.SendMessage("FixedUpdate");
        // The stub Rigidbody doesn't turn the transform, so copy the yaw.
        car.transform.eulerAngles.Y = car.rigidbody.rotation.y;
        // Only coroutines waiting on a non-null yield such as WaitForFixedUpdate resume here; null
        // yields resume per Update.
        car.coroutines.RemoveAll(routine => routine.Current != null && !routine.MoveNext());
        Time.deltaTime = 0.02f / 3;
        for (int frame = 0; frame < 3; frame++)
        {
            car.SendMessage("Update");
            car.coroutines.RemoveAll(routine => routine.Current == null && !routine.MoveNext());
        }
    }
    Console.WriteLine($"{arg}: speed {car.rigidbody.velocity.magnitude:0.0}, heading {car.transform.eulerAngles.y:0}");
}
