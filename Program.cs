// Does the engine's part for PlayerCarController: builds the car, runs its frames and feeds it keys.
using System;
using UnityEngine;

var car = new PlayerCarController();
car.rigidbody = new Rigidbody { transform = car.transform, mass = 5 };
car.SendMessage("Start");
foreach (var arg in args)
{
    var keys = arg.Split(':')[0];
    Input.axes["Vertical"] = keys.Contains('w') ? 1 : keys.Contains('s') ? -1 : 0;
    Input.axes["Horizontal"] = keys.Contains('d') ? 1 : keys.Contains('a') ? -1 : 0;
    Input.keys.Clear();
    if (keys.Contains('b')) Input.keys.Add(KeyCode.Space);
    for (int frame = 0; frame < int.Parse(arg.Split(':')[1]); frame++)
    {
        car.SendMessage("FixedUpdate");
        car.SendMessage("Update");
        car.coroutines.RemoveAll(routine => !routine.MoveNext());
    }
    Console.WriteLine($"{arg}: speed {car.rigidbody.velocity.magnitude:0.0}, heading {car.transform.eulerAngles.y:0}");
}
