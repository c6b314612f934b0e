/*
 * Checks the scripts in two ways: it starts the built program with text sensor frames and reads
 * back the label it prints after each frame, and it also drives Pedo in-process by calling its
 * methods by name. Each label line matches one input frame, so index n is the label after frame n.
 */
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

public class Tests
{
    // Runs the built program as a user does.
    static string[] Run(string script, string frames)
    {
        Process game = Process.Start(new ProcessStartInfo("dotnet", "Game.dll " + script) { RedirectStandardInput = true, RedirectStandardOutput = true });
        game.StandardInput.Write(frames);
        // Closing input ends the program's read loop, so it calls OnApplicationQuit and exits, and
        // only then does ReadToEnd return.
        game.StandardInput.Close();
        // Output ends with a newline, so the last element is empty and the labels sit at indexes 0
        // to frames minus one.
        return game.StandardOutput.ReadToEnd().Split('\n');
    }

    static string Repeat(string frame, int count) => string.Concat(Enumerable.Repeat(frame + "\n", count));

    [Fact]
    public void AcceleratorCalibratesAtStartAndTracksMinAndMax()
    {
        // Upright at start, then turned over: raw z 0, calibrated z 1.
        string[] labels = Run("Accelerator", "0 -1 0\n0 2 0\n0 0.5 0\n" + Repeat("0 1 0", 7));
        Assert.Equal("Z: 0 | Distance: 1 | Min: -0.5 | Max: 1", labels[9]);
    }

    [Fact]
    public void AcceleratorSamplesEveryTenthFrameOutsideTheDeadZone()
    {
        // The frame at index 9 is the first to read z 0.5, after nine frames at -1.
        string[] labels = Run("Accelerator", Repeat("0 0 -1", 9) + "0 0 0.5\n" + Repeat("0 0 -1", 9) + "0 0 -0.5\n");
        Assert.StartsWith("Z: 0.5 | Distance: 0 |", labels[9]);
        Assert.StartsWith("Z: -0.5 | Distance: 0.5 |", labels[19]);
    }

    [Fact]
    public void PedoStartsAtZ248AndStepsOutsideTheDeadZoneByHeadingSpeedAndFrameTime()
    {
        // Turned a quarter about z: steps 0.1 * (-sin 90, 0, cos 90).
        string[] labels = Run("Pedo", "0.12 0 -0.12 0 0 0.70710677 0.70710677\n-0.12 0 0.12\n0.6 0 0.6\n");
        // The frames at indexes 0 and 1 both stay at 2.48.
        Assert.All(labels[..2], label => Assert.StartsWith("Distance: 2.48 |", label));
        Assert.Equal("Distance: 2.4820154 | Dir: (-0.10000001, 0, 7.549791E-09) | Angle: (0, 0, 1.5707963)", labels[2]);
    }

    [Fact]
    public void PedoRunsWithoutALabelAndTurnsTheGyroOnAndOff()
    {
        // No Text named "Distance" exists in this process, so the script runs with no label to
        // write to.
        Pedo pedo = new GameObject("Pedo").AddComponent<Pedo>();
        Input.gyro.userAcceleration = new Vector3(0, 0, 0.6f);
        Time.deltaTime = 1 / 60f;
        Program.Call(pedo, "Start");
        Assert.True(Input.gyro.enabled);
        Program.Call(pedo, "Update");
        // 2.58 is the start z of 2.48 plus 0.1, compared to five decimal places.
        Assert.Equal(2.58, pedo.transform.position.z, 5);
        Program.Call(pedo, "OnApplicationQuit");
        Assert.False(Input.gyro.enabled);
    }
}
