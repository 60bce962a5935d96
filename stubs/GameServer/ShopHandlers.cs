// Part of the game-server stand-in: shop (potions for tokens, tokens for a paid purchase), gacha, coupons and the one-time offer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Nettention.Proud;

namespace GameServer
{
    public partial class Game
    {
        ShopItem Product(string productID, byte store) { return S.Shop.FirstOrDefault(x => x.productID == productID && x.storeID == store); }

        // The gacha pools: friend points draw the common normal coins, tokens and tickets the better normal and event coins.
        List<int> Pool(int gachaID)
        {
            return T.Monster.Where(m => gachaID == Rules.GachaFp
                ? Table.N(m.Value, 81) == 1 && Table.N(m.Value, 1) <= 2
                : (Table.N(m.Value, 81) == 1 || Table.N(m.Value, 81) == 2) && Table.N(m.Value, 1) >= 2).Select(m => m.Key).ToList();
        }

        // Draws count coins at the price of GlobalConst (friend points, tokens) or one ticket each; a coin past the cap
        // still counts and answers ConsumeAlreadyMax.
        short Draw(Account a, int gachaID, int count, List<Consume> drawn)
        {
            User u = a.User;
            List<int> pool = Pool(gachaID);
            count = Math.Max(1, count);
            if (gachaID == Rules.GachaFp && u.FP >= GlobalConst.GACHA_FRIENDSHIP_PRICE * count) u.FP -= (short)(GlobalConst.GACHA_FRIENDSHIP_PRICE * count);
            else if (gachaID == Rules.GachaToken && u.Token >= GlobalConst.GACHA_TOKEN_PRICE * count) u.Token -= GlobalConst.GACHA_TOKEN_PRICE * count;
            else if (gachaID != Rules.GachaTicket || pool.Count == 0 || !S.Take(a, WingTicket.GACHA_BLUE_TICKET_ID, count)) return Failed;
            short error = OK;
            for (int i = 0; i < count; i++)
            {
                drawn.Add(S.Give(a, pool[S.Rng.Next(pool.Count)], 1, out bool capped));
                if (capped) error = ErrorNotification.ConsumeAlreadyMax;
            }
            return error;
        }

        void BindShop()
        {
            stub.GetItemShop = (r, c, acc, market, type) => p.r_GetItemShop(r, R, OK, S.Shop.Where(x => x.storeID == type).ToList());
            stub.GetAvailableItemList = (r, c, acc, market) => p.r_GetAvailableItemList(r, R, OK, S.Shop.Where(x => x.storeID == (byte)ShopType.ST_TOKEN).ToList());

            // A paid purchase: the client sends it only after the billing stand-in reported one (its receipt in billingData).
            stub.BuyItem = (r, c, acc, market, productID, billing) =>
            {
                Account a = A(r, acc);
                ShopItem item = Product(productID, (byte)ShopType.ST_TOKEN) ?? (S.OneTimeItem != null && S.OneTimeItem.productID == productID ? S.OneTimeItem : null);
                if (item == null || string.IsNullOrEmpty(billing)) return p.r_BuyItem(r, R, Failed, S.Regen(a), new Consume());
                Consume got = S.Give(a, item.classID, item.count + item.bonusCount);
                return p.r_BuyItem(r, R, OK, S.Regen(a), got);
            };
            stub.BuyPotion = (r, c, acc, productID) =>
            {
                Account a = A(r, acc);
                ShopItem item = Product(productID, (byte)ShopType.ST_POTION);
                int price = item == null ? 0 : int.Parse(item.price, CultureInfo.InvariantCulture);
                if (item == null || a.User.Token < price) return p.r_BuyPotion(r, R, Failed, S.Regen(a), new Consume());
                if (!Fits(a, item.classID, item.count + item.bonusCount)) return p.r_BuyPotion(r, R, (short)errorType.ItemOverFlow, S.Regen(a), S.Held(a, item.classID));
                a.User.Token -= price;
                Consume got = S.Give(a, item.classID, item.count + item.bonusCount);
                return p.r_BuyPotion(r, R, OK, S.Regen(a), got);
            };

            stub.GetGachaInfo = (r, c, acc) => p.r_GetGachaInfo(r, R, OK, S.Regen(A(r, acc)));
            stub.PlayGacha = (r, c, acc, gachaID) =>
            {
                var drawn = new List<Consume>();
                short error = Draw(A(r, acc), gachaID, 1, drawn);
                return p.r_PlayGacha(r, R, error, drawn.FirstOrDefault() ?? new Consume(), gachaID);
            };
            stub.PlayGacha2 = (r, c, acc, gachaID, count) =>
            {
                var drawn = new List<Consume>();
                return p.r_PlayGacha2(r, R, Draw(A(r, acc), gachaID, count, drawn), drawn, gachaID);
            };
            // With mileage (property 9992): token and ticket draws add one each; every MileageStep brings a summon ticket.
            stub.PlayGacha3 = (r, c, acc, gachaID, count) =>
            {
                Account a = A(r, acc);
                var drawn = new List<Consume>();
                short error = Draw(a, gachaID, count, drawn);
                int mileage = a.Prop(Rules.MileageProp), reward = 0;
                if (drawn.Count > 0 && gachaID != Rules.GachaFp)
                {
                    mileage += drawn.Count;
                    reward = mileage / Rules.MileageStep;
                    mileage %= Rules.MileageStep;
                    a.SetProp(Rules.MileageProp, mileage);
                    if (reward > 0) S.Give(a, WingTicket.GACHA_BLUE_TICKET_ID, reward);
                }
                return p.r_PlayGacha3(r, R, error, drawn, gachaID, mileage, reward > 0 ? WingTicket.GACHA_BLUE_TICKET_ID : 0, reward);
            };

            // Coupons the world holds, each once per account; the reward goes to the gift box (Text_Table 902 "Reward for {0}: {1}.").
            stub.UseCoupon = (r, c, acc, code) =>
            {
                Account a = A(r, acc);
                if (code == null || !S.Coupons.TryGetValue(code, out Consume coupon)) return p.r_UseCoupon(r, R, (short)errorType.NoEnrollUser, 0, 0);
                if (!a.Granted.Add("coupon " + code)) return p.r_UseCoupon(r, R, (short)errorType.ItemGiving, 0, 0);
                GiftTo(a, 0, string.Empty, coupon.ClassID, coupon.Count, 902, code);
                return p.r_UseCoupon(r, R, OK, coupon.ClassID, (short)coupon.Count);
            };
            // The one-time offer the world holds, with its seconds left.
            stub.GetOneTimeItem = (r, c, acc, market) =>
            {
                ShopItem o = S.OneTimeItem;
                int left = (int)(S.OneTimeItemEnds - DateTime.Now).TotalSeconds;
                if (o == null || left <= 0) return p.r_GetOneTimeItem(r, R, Failed, string.Empty, 0, 0, string.Empty, string.Empty, 0, 0, 0);
                return p.r_GetOneTimeItem(r, R, OK, o.productID, o.classID, o.count, o.price, o.saleName ?? o.price, 0, o.bonusCount, left);
            };
        }
    }
}
