/*
 * Checks game utilities that need no scene: TimerUtil ticked by hand, the event dispatcher, the
 * seeded random helpers, network header and byte encoding, and the growable byte buffer. The timer
 * tests pass the timer to Frames, so each 0.125 s step calls timer.update with Time.deltaTime, and
 * the expected counts follow from the number of steps. The other tests run no frames.
 */
using System.Collections.Generic;
using ElteBex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CoreTests : EngineTest
    {
        [Fact]
        public void TimerCallsBackAfterItsDelayRepeatsAndCancels()
        {
            TimerUtil timer = new TimerUtil();
            int once = 0, forever = 0, perFrame = 0;
            SimpleDelegate.VoidDelegate onceFn = () => once++;
            SimpleDelegate.VoidDelegate foreverFn = () => forever++;
            timer.addUpdateFunc(info => perFrame++, null);
            // perFrame counts every tick from here on: 1 + 3 + 1 + 4 = 9 by the assert below.
            Frames(1, 0.125f, timer);
            // Every 0.5 s, two times; foreverFn runs every 0.375 s with no limit on the count.
            timer.registRepeatFunc(onceFn, 0.5f, 2);
            timer.registRepeatFunc(foreverFn, 0.375f);

            // After 3 ticks (0.375 s) only foreverFn has fired; the fourth tick (0.5 s) fires
            // onceFn and leaves 1 call to go.
            Frames(3, 0.125f, timer);
            Assert.Equal(0, once);
            Assert.Equal(1, forever);
            Frames(1, 0.125f, timer);
            Assert.Equal(1, once);
            Assert.Equal(1, timer.getFuncRetainTime(onceFn));
            // Four more ticks reach 1.0 s: onceFn's second call leaves 0 remaining, and foreverFn
            // has fired at 0.375 s and 0.75 s but not yet at 1.125 s.
            Frames(4, 0.125f, timer);
            Assert.Equal(2, once);
            Assert.Equal(0, timer.getFuncRetainTime(onceFn));
            Assert.Equal(2, forever);
            Assert.Equal(9, perFrame);

            // Once unregistered, foreverFn gets no third call although four ticks pass 1.125 s.
            timer.unregistRepeatFunc(foreverFn);
            Frames(4, 0.125f, timer);
            Assert.Equal(2, forever);
        }

        [Fact]
        public void TimerStartedLateDoesNotFireOnItsFirstTick()
        {
            // Five seconds of engine time (40 × 0.125) pass before the timer exists; its first
            // tick still does not fire, and the call comes within the next eight ticks, 1 s later.
            Frames(40, 0.125f);
            TimerUtil timer = new TimerUtil();
            int calls = 0;
            timer.registRepeatFunc(() => calls++, 1f, 1);
            Frames(1, 0.125f, timer);
            Assert.Equal(0, calls);
            Frames(8, 0.125f, timer);
            Assert.Equal(1, calls);
        }

        [Fact]
        public void TimerSchedulesEachUniqueObjectCallbackOnce()
        {
            TimerUtil timer = new TimerUtil();
            List<string> got = new List<string>();
            SimpleDelegate.ObjDelegate first = info => got.Add("first:" + info), second = info => got.Add("second:" + info);
            // The last argument asks for a unique callback: the third registration repeats first
            // and is dropped, so first keeps its info 1, and after 0.5 s each callback has fired
            // once.
            timer.registRepeatFunc(null, 0.25f, 1, first, 1, true);
            timer.registRepeatFunc(null, 0.25f, 1, second, 2, true);
            timer.registRepeatFunc(null, 0.25f, 1, first, 3, true);
            Frames(4, 0.125f, timer);
            Assert.Equal(new[] { "first:1", "second:2" }, got);
        }

        [Fact]
        public void EventBusDispatchesOnceOnlyAndRemoves()
        {
            MvcEventDispatcher bus = new MvcEventDispatcher();
            List<string> got = new List<string>();
            EventDispatcher.EventDelegate always = e => got.Add("always:" + ((EventParam)e).intParam);
            // The same param is read as EventSimpleParam here, and that cast succeeds only if an
            // EventParam is one.
            EventDispatcher.EventDelegate once = e => got.Add("once:" + ((EventSimpleParam)e).dObjParams["k"]);
            bus.addEventListener(MvcEventType.LoginOK, always);
            bus.addEventListener(MvcEventType.LoginOK, once, true);

            EventParam p = new EventParam(MvcEventType.LoginOK);
            p.intParam = 7;
            p.dObjParams = new DynamicObj("k", "v");
            // The once listener runs only on the first dispatch; after always is removed, the
            // third dispatch reaches no listener.
            bus.dispatch(p);
            bus.dispatch(p);
            bus.removeEventListener(MvcEventType.LoginOK, always);
            bus.dispatch(p);

            Assert.Equal(new[] { "always:7", "once:v", "always:7" }, got);
        }

        [Fact]
        public void SeededRandomHelpersRepeatTheirSequence()
        {
            BattleRandomHelper battle = new BattleRandomHelper();
            SeedRandomHelper seed = new SeedRandomHelper();
            battle.GenerateBattleRandomGenerator(1234);
            seed.GenerateNewRandomGenerator(1234);
            int[] first = new int[5];
            for (int i = 0; i < 5; i++)
            {
                first[i] = battle.GetNextInt();
                Assert.Equal(first[i], seed.GetNextInt());
            }
            // After UpdateRandomCount(2) the next value is the third of the seeded sequence, and
            // reseeding with 1234 starts again at first[0].
            battle.UpdateRandomCount(2);
            Assert.Equal(first[2], battle.GetNextInt());
            seed.GenerateNewRandomGenerator(1234);
            Assert.Equal(first[0], seed.GetNextInt());
        }

        [Fact]
        public void SendHeaderRoundTripsIntoProtoHeader()
        {
            byte[] send = NetDataUtil.createHeaderBytes(ProtoCMD.CMD_GAME_ENTER_DESK, 10, 40000);
            // The received header is the sent one plus two bytes, 0 and 3, which decode as state
            // 3; the sent bytes alone decode to null.
            byte[] recv = CollectionUtil.mergeArr(send, new byte[] { 0, 3 });
            ProtoHeader h = NetDataUtil.decodeHeader(recv);
            Assert.Equal(14, h.packet_len);
            Assert.Equal(40000, h.sn);
            Assert.Equal(ProtoCMD.CMD_GAME_ENTER_DESK, h.cmd);
            Assert.Equal(3, h.state);
            Assert.Null(NetDataUtil.decodeHeader(send));
            // Big-endian 32-bit: 258 = 1 × 256 + 2 gives 0, 0, 1, 2.
            Assert.Equal(new byte[] { 0, 0, 1, 2 }, NetDataUtil.encodeValueToBytes(258));
            Assert.Equal(258, NetDataUtil.decodeBytesToInt32(new byte[] { 0, 0, 1, 2 }));
            // 32 characters, the length of a 16-byte digest written in hex.
            Assert.Equal(32, NetDataUtil.getSignedMD5(new byte[] { 1 }).Length);
        }

        [Fact]
        public void BinaryArrWritesValuesAndInserts()
        {
            // Starts with a capacity of 4 and grows to hold 12 bytes; curData holds only the bytes
            // written.
            MyBinaryArr arr = new MyBinaryArr(4);
            MyBinaryArr.writeObj(arr, 1);
            MyBinaryArr.writeObj(arr, "é");
            arr.writeDatas(new byte[] { 9, 9 }, 0);
            // 1 is four little-endian bytes; "é" is a four-byte length of 2 followed by its UTF-8
            // bytes C3 A9; writeDatas at 0 inserts 9, 9 in front and shifts the rest along.
            Assert.Equal(new byte[] { 9, 9, 1, 0, 0, 0, 2, 0, 0, 0, 0xC3, 0xA9 }, arr.curData);
        }
    }
}
