/*
 * A plain data holder for a one-time purchase item: product id, class and count, price and
 * discount price as strings, bonus item class and count, and an expire time, all set by the
 * constructor.
 */
using UnityEngine;

public class OneTimeItemInfo
{
    public string productID;
    public int classID;
    public int count;
    public string price;
    public string discountPrice;
    public int bonusItemClassID;
    public short bonusItemCount;
    public int expireTime;

    public OneTimeItemInfo(string productID, int classID, int count, string price, string discountPrice, int bonusItemClassID, short bonusItemCount, int expireTime)
    {
        this.productID = productID;
        this.classID = classID;
        this.count = count;
        this.price = price;
        this.discountPrice = discountPrice;
        this.bonusItemClassID = bonusItemClassID;
        this.bonusItemCount = bonusItemCount;
        this.expireTime = expireTime;
    }
}
