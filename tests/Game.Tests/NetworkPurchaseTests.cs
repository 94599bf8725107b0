/*
 * Drives the game's networking, purchases and Lua-made delegates from Lua scripts, using the
 * server injected through the "server" collection. NetClient2 connects, sends a frame and gets the
 * reply passed to onRecMsg once frames run. The IAP test adds Lua callbacks to the static events,
 * buys once unpaid and once after BillingStandIn.PayNextPurchase, then removes the callbacks. The
 * last test wraps Lua functions as DOTween getter delegates.
 */
using DG.Tweening.Core;
using LuaInterface;
using Nortavik.IAP;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    /// <summary>The game server's client, in-app purchase, and Lua delegates.</summary>
    [Collection("server")]
    public class NetworkPurchaseTests : EngineTest
    {
        /// <summary>
        /// Only the server's TcpPort is used, for the client to connect to.
        /// </summary>
        readonly StandInServer _server;

        public NetworkPurchaseTests(StandInServer server)
        {
            _server = server;
        }

        /// <summary>Runs frames until the Lua global is set (answers arrive on the client's own thread).</summary>
        [Fact]
        public void NetClient2SendsAFrameAndOnRecMsgGetsTheAnswerOnTheMainThreadFromLua()
        {
            // The reply starts with four big-endian unsigned 16-bit fields (length, serial,
            // command, state), unpacked with '>I2I2I2I2'; the body begins at byte 9.
            LuaState lua = Lua(@"
                client = NetClient2.New()
                before = client:IsConnected()
                client.onRecMsg = function(data)
                    len, sn, cmd, state = string.unpack('>I2I2I2I2', data)
                    body = data:sub(9)
                end
                client:Init('127.0.0.1', " + _server.TcpPort + @")
                during = client:IsConnected()
                NetClient2.uuid = 7
                client:SendMessage('hello', 1004)
                roundTrip = NetClient2.BytesToInt('xx' .. NetClient2.IntToBytes(-305419896), 2)
                bigEndian = NetClient2.IntToBytes(16909060) == '\1\2\3\4'");
            // No reply arrives while the script runs; onRecMsg fires only during frames.
            Assert.Null(lua["body"]);
            RunUntil(() => lua["body"] != null);
            lua.DoString("client:Close() after = client:IsConnected()");

            Assert.Equal("hello", lua["body"]);
            // For "hello", len is 11, which is the five body bytes plus the six header bytes after
            // the length field. sn echoes uuid 7, and cmd echoes 1004.
            Assert.Equal(new object[] { 11.0, 7.0, 1004.0, 0.0 }, new[] { lua["len"], lua["sn"], lua["cmd"], lua["state"] });
            // IsConnected reads 0 before Init, 1 after Init and 0 after Close.
            Assert.Equal(new object[] { 0.0, 1.0, 0.0 }, new[] { lua["before"], lua["during"], lua["after"] });
            // IntToBytes writes four big-endian bytes; BytesToInt reads them from offset 2, past
            // the "xx" prefix, so even a negative value round-trips.
            Assert.Equal(-305419896.0, lua["roundTrip"]);
            // 16909060 is 0x01020304, so big-endian order gives bytes 1, 2, 3, 4.
            Assert.Equal(true, lua["bigEndian"]);
        }

        [Fact]
        public void IAPManagerFromLuaFailsAnUnpaidPurchaseAndProcessesAPaidOne()
        {
            LuaState lua = Lua(@"
                IAP = Nortavik.IAP
                local list = System.Collections.Generic.List_Nortavik_IAP_IAPProductSetting.New()
                list:Add(IAP.IAPProductSetting.New('gold_60', IAP.IAPProductType.Consumable))
                onFailed = function(p, reason) failedId, failedReason = p, reason end
                onBought = function(p, tid, receipt) boughtProduct, boughtId, boughtReceipt = p, tid, receipt end
                IAP.IAPManager.OnIAPPurchaseFailed = IAP.IAPManager.OnIAPPurchaseFailed + onFailed
                IAP.IAPManager.OnIAPProcessPurchase = IAP.IAPManager.OnIAPProcessPurchase + onBought
                IAP.IAPManager.Create(list)
                ready = IAP.IAPManager.IsInitialized() and IAP.IAPManager.IsProductReady('gold_60')
                IAP.IAPManager.PurchaseProduct('gold_60')");
            Assert.Equal(true, lua["ready"]);
            // The first purchase is declined, so only onFailed runs.
            Assert.Equal("PaymentDeclined", lua["failedReason"]);
            Assert.Null(lua["boughtId"]);

            // PayNextPurchase makes the next purchase succeed.
            BillingStandIn.PayNextPurchase();
            // The static events keep handlers between calls, so the Lua functions are taken off
            // with - once they are no longer needed.
            lua.DoString(@"IAP.IAPManager.PurchaseProduct('gold_60')
                IAP.IAPManager.OnIAPPurchaseFailed = IAP.IAPManager.OnIAPPurchaseFailed - onFailed
                IAP.IAPManager.OnIAPProcessPurchase = IAP.IAPManager.OnIAPProcessPurchase - onBought");
            string id = (string)lua["boughtId"];
            Assert.Equal("gold_60", ((IAPProduct)lua["boughtProduct"]).id);
            Assert.False(string.IsNullOrEmpty(id));
            // The receipt must contain the transaction id passed to onBought.
            Assert.Contains(id, (string)lua["boughtReceipt"]);
        }

        [Fact]
        public void ALuaGetterDelegateReturnsTheFunctionsResult()
        {
            LuaState lua = Lua("function getter() return 2.5 end function name() return 'rod' end");
            // DelegateFactory wraps the Lua function in a delegate of the requested type; calling
            // it runs the function and converts the result to float or string.
            DOGetter<float> getter = (DOGetter<float>)DelegateFactory.CreateDelegate(typeof(DOGetter<float>), lua.GetFunction("getter"));
            DOGetter<string> name = (DOGetter<string>)DelegateFactory.CreateDelegate(typeof(DOGetter<string>), lua.GetFunction("name"));
            Assert.Equal(2.5f, getter());
            Assert.Equal("rod", name());
        }
    }
}
