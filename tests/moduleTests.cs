/*
 * Plays each module kind through to a win or loss after reaching the shop. The cassette is tuned
 * by holding its keys, the lock-in takes digits as its diodes cycle, and the floppy's switches are
 * matched to clue lights. Further tests follow clues and colours across resets, the round count
 * that leads to the end scene, and the switch panel's cue.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class moduleTests : play
{
    readonly gameLogics logics;

    public moduleTests()
    {
        toShop();
        logics = find<gameLogics>();
    }

    /// <summary>
    /// After a first placement, the found shopModuleInteraction's clue shows that placed module's
    /// clue.
    /// </summary>
    static GameObject firstClue() => find<shopModuleInteraction>().clue;

    [Fact]
    public void cassetteTunedToTheClueTapeWins()
    {
        InterakceBehaviour m = buy("cassette", 2);
        float target = m.GetComponent<cassetteModule>().Targetpitch;
        Assert.InRange(target, 0.5f, 3);
        // Rounding to one decimal must give the target back, so 1.7 passes and 1.73 fails.
        Assert.Equal(MathF.Round(target * 10) / 10, target);
        // Invariant formatting keeps a point as the decimal sign, so a target of 1.7 is expected
        // as pitch 1.70.
        Assert.Contains(FormattableString.Invariant($"audio: clueTape pitch {target:0.00}"), click(firstClue().transform.position));
        Assert.Contains("audio: synthWin", tune(m, target));
    }

    [Fact]
    public void cassetteMissesOutsideTheRangeAndIsClampedAtTheNextHold()
    {
        InterakceBehaviour m = buy("cassette", 2);
        cassetteModule tape = m.GetComponent<cassetteModule>();
        // Aims 0.2 off target, downward above 1.5 and upward otherwise, so the miss stays inside
        // 0.5 to 3; for example, a target of 2.3 is tuned to 2.1.
        Assert.DoesNotContain("synthWin", tune(m, tape.Targetpitch + (tape.Targetpitch > 1.5f ? -0.2f : 0.2f)));
        run(at(m.mySolveComponents[1].transform.position), "press", "wait 5", "release");
        Assert.InRange(tape.enteredPitch, 0.48f, 0.5f);
        run(at(m.mySolveComponents[0].transform.position), "press");
        // The long hold may leave the pitch just under 0.5, yet a bare press on the up key must
        // then land on 0.52.
        Assert.Equal(0.52f, tape.enteredPitch, 3);
    }

    [Fact]
    public void diodesLightInTurn()
    {
        diodeManager cycle = buy("lockIn", 2).GetComponent<diodeManager>();
        // run never returns null, so each item runs one wait of 1.02 seconds and then reads the
        // lit diode.
        int[] lit = Enumerable.Range(0, 5).Select(i => run("wait 1.02") == null ? 0 : cycle.currentDiode).ToArray();
        // Expects one step per wait, wrapping from 4 to 1: if the first read is 3, the range 2 to
        // 6 maps through i % 4 + 1 to 3, 4, 1, 2, 3.
        Assert.Equal(Enumerable.Range(lit[0] - 1, 5).Select(i => i % 4 + 1), lit);
        Assert.Single(cycle.diodes, d => d.myLight.activeSelf);
        Assert.True(cycle.diodes[lit[4] - 1].myLight.activeSelf);
    }

    [Fact]
    public void lockInTakesTheCodeFromItsClue()
    {
        InterakceBehaviour m = buy("lockIn", 2);
        positionLockIn code = m.GetComponent<positionLockIn>();
        // The character at index 5 of each clue spot's instance name, taken in tree order, must
        // spell the solution.
        string shown = string.Concat(inChildren<clueSpot>(firstClue().transform).Select(s => s.myInst.name[5]));
        Assert.Equal(code.solution, shown);
        // A leading 1 becomes 2 and anything else becomes 1, so only the first digit differs from
        // the solution.
        string wrong = (code.solution[0] == '1' ? "2" : "1") + code.solution.Substring(1);
        enterCode(m, wrong.Substring(0, 1));
        Assert.Equal("diode" + wrong[0] + "(Clone)", code.myLockInPositions[0].GetChild(0).name);
        // A full wrong code plays synthLoose and empties every slot; the right code empties them
        // as well.
        Assert.Contains("audio: synthLoose", enterCode(m, wrong.Substring(1)));
        Assert.All(code.myLockInPositions, slot => Assert.Equal(0, slot.childCount));
        Assert.Contains("audio: synthWin", enterCode(m, code.solution));
        Assert.All(code.myLockInPositions, slot => Assert.Equal(0, slot.childCount));
    }

    [Fact]
    public void floppySwitchesMatchingTheClueLightsWin()
    {
        InterakceBehaviour m = buy("floppy", 2);
        floppyDiskOverAllLogics logic = m.GetComponent<floppyDiskOverAllLogics>();
        boolClueBehaviour[] bits = inChildren<boolClueBehaviour>(firstClue().transform);
        Assert.Equal(logic.targetBools, bits.Select(b => b.Light.activeSelf));
        Assert.Equal(logic.targetBools, bits.Select(b => !b.LightOff.activeSelf));
        floppyDiskModule disk = logic.modules[0];
        string output = click(m.transform.position) + click(disk.transform.position);
        Assert.True(disk.myLightOn.activeSelf);
        Assert.False(disk.myLightOff.activeSelf);
        Assert.Equal(disk.posOn.position, disk.myTop.position);
        Assert.Contains("audio: synthWin", output + solveFloppy(m));
    }

    [Fact]
    public void everyResetGivesRimAndClueRimOneNewColour()
    {
        colorGuide colors = buy("floppy", 2).GetComponent<colorGuide>();
        Color first = colors.rim.color;
        Assert.Equal(first, colors.clueRim.color);
        Assert.Equal(first, firstClue().GetComponent<SpriteRenderer>().color);
        solve(colors.GetComponent<InterakceBehaviour>());
        buy("cassette", 3);
        Assert.NotEqual(first, colors.rim.color);
        Assert.Equal(colors.rim.color, colors.clueRim.color);
    }

    /// <summary>
    /// Solving a module shows the next one's clue on it; the last shows none and ends the round;
    /// the next reset deletes the clues.
    /// </summary>
    [Fact]
    public void solvedModuleShowsTheNextModulesClue()
    {
        solve(buy("lockIn", 2));
        // Seeding right before the placement that orders the modules makes the shuffle repeatable;
        // with seed 0 the floppy comes second, as the next assertion checks.
        UnityEngine.Random.InitState(0);
        buy("floppy", 3);
        InterakceBehaviour first = logics.orderOfModules[0], last = logics.orderOfModules[1];
        Assert.NotNull(last.GetComponent<floppyDiskOverAllLogics>());
        int rounds = logics.numberOfLoops;
        solve(first);
        GameObject clue = first.GetComponent<clueLogics>().clue;
        Assert.Same(first.transform, clue.transform.parent);
        // Skip(1) drops the root, which inChildren puts first, so only the child names of the two
        // clue trees are compared.
        Assert.Equal(inChildren<Transform>(last.myClues.transform).Skip(1).Select(t => t.name), inChildren<Transform>(clue.transform).Skip(1).Select(t => t.name));
        Assert.Equal(rounds, logics.numberOfLoops);
        // The order rebuilt at the round's end then puts the last module first.
        UnityEngine.Random.InitState(0);
        solve(last);
        Assert.Null(last.GetComponent<clueLogics>().clue);
        Assert.Equal(rounds + 1, logics.numberOfLoops);
        buy("cassette", 4);
        Assert.True(clue == null);
    }

    [Fact]
    public void lastModuleSolvedEndsTheRound()
    {
        InterakceBehaviour m = buy("floppy", 2);
        solve(m);
        Assert.NotNull(GameObject.Find("shop"));
        Assert.Equal(3, find<shopManager>().shopModules.Count);
        Assert.Equal(named("puzzleBoxBodyInShop").position, find<boxLogic>().transform.position);
        Assert.False(m.smoothTransition.activeSelf);
        Assert.All(m.mySolveComponents, part => Assert.False(part.enabled));
        Assert.Equal(gameState.inShop, logics.gameStateFunction());
        Assert.Equal(new[] { m }, logics.orderOfModules);
        Assert.Equal(1, logics.numberOfLoops);
    }

    [Fact]
    public void fifthRoundLoadsTheEndSceneWhoseQuitPieceQuits()
    {
        // Starting from 3, the floppy round becomes round 4 and returns to the shop, while the
        // cassette round is the fifth and loads the end scene instead.
        logics.numberOfLoops = 3;
        solve(buy("floppy", 2));
        Assert.NotNull(GameObject.Find("shop"));
        solve(buy("cassette", 3));
        Assert.Null(GameObject.Find("shop"));
        Assert.Contains("audio: buttonOn", click(named("quit").position));
        Assert.True(engine.quitRequested);
    }

    [Fact]
    public void switchPanelCuePassesOnAndOnlyTheCuedSwitchToggles()
    {
        switchIntelligence chain = find<switchIntelligence>();
        // The first wait is 2.1 and later ones 2.02; each read is the index of the switch showing
        // the cue, expected to move 1, 2, 0, 1.
        int[] cued = Enumerable.Range(0, 4).Select(i => run(i == 0 ? "wait 2.1" : "wait 2.02") == null ? 0 : chain.mySwitches.FindIndex(s => s.cueIndicator.activeSelf)).ToArray();
        Assert.Equal(new[] { 1, 2, 0, 1 }, cued);
        click(chain.mySwitches[0].transform.position);
        // Switch 0 does not hold the cue now, so clicking it leaves it off, while the cued switch
        // 1 turns on.
        Assert.False(chain.mySwitches[0].onIndicator.activeSelf);
        click(chain.mySwitches[1].transform.position);
        Assert.True(chain.mySwitches[1].onIndicator.activeSelf);
    }
}
