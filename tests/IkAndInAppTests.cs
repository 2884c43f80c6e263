/*
 * Tests of two parts that work outside the missions. The first checks that weapon points steer the
 * Animator's hand and elbow IK goals: the weight rises over frames, a callback comes once, and the
 * weights drop when the points are turned off. The second checks that InAppController prices
 * packages from the IAPBase store and grants one only once the stub reports the purchase as paid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using InAppGTA;
using UnityEngine;
using Xunit;

public class IkAndInAppTests : SceneTest
{
    [Fact]
    public void WeaponPointsBringHandsAndElbowsToThemAndCallBackOnceTheRightHandArrives()
    {
        var character = new GameObject("Character");
        character.SetActive(false);
        Animator animator = character.AddComponent<Animator>();
        character.AddComponent<IKController>();
        // The Animator and IKController are both added while the object is inactive, so both exist
        // before either wakes.
        character.SetActive(true);
        IkWeaponPoints points = Add<IkWeaponPoints>("Gun", gun =>
        {
            for (int i = 0; i < 4; i++)
            {
                var point = new GameObject("Point" + i).transform;
                point.SetParent(gun.transform);
                // Points 0 to 3 stand at x = 0 to 3, so each IK goal can be matched to its point
                // by x.
                point.position = new Vector3(i, 1f, 0f);
            }
        });
        Frames(1);

        int calls = 0;
        points.Init(() => calls++);
        points.Active(true);
        // Three frames of 0.1 seconds bring the right-hand weight to 0.6, which fits a rise of 2
        // per second; the callback has not yet come.
        Frames(3);
        Assert.Equal(0, calls);
        Assert.Equal(0.6f, animator.GetIKPositionWeight(AvatarIKGoal.RightHand), 3);
        Frames(3);
        // The callback is expected by the sixth frame and only once, though the points stay
        // active.
        Assert.Equal(1, calls);
        Assert.Equal(new Vector3(0f, 1f, 0f), animator.GetIKPosition(AvatarIKGoal.RightHand));
        Assert.Equal(new Vector3(1f, 1f, 0f), animator.GetIKPosition(AvatarIKGoal.LeftHand));
        Assert.Equal(new Vector3(2f, 1f, 0f), animator.GetIKHintPosition(AvatarIKHint.RightElbow));
        // Point0 goes to the right hand, Point1 to the left hand, Point2 to the right elbow and
        // Point3 to the left elbow.
        Assert.Equal(new Vector3(3f, 1f, 0f), animator.GetIKHintPosition(AvatarIKHint.LeftElbow));
        Assert.Equal(1f, animator.GetIKRotationWeight(AvatarIKGoal.LeftHand));
        Assert.Equal(1f, animator.GetIKHintPositionWeight(AvatarIKHint.LeftElbow));

        points.Active(false);
        Frames(1);
        // Turning the points off drops the weights to 0 within one frame, with no fade out.
        Assert.Equal(0f, animator.GetIKPositionWeight(AvatarIKGoal.RightHand));
        Assert.Equal(0f, animator.GetIKHintPositionWeight(AvatarIKHint.LeftElbow));
    }

    [Fact]
    public void PackagesArePricedFromTheStoreAndGrantedOnlyOncePaid()
    {
        // The fields are set before the store wakes, so Instance and its catalogue are ready when
        // the shop asks for them.
        Add<IAPBase>("Store", store =>
        {
            store.Ids = new[] { "ammo", "ammo_aid", "ammo_aid_armor" };
            store.Prices = new[] { "$1", "$2", "$3" };
        });
        InAppController shop = Add<InAppController>("Shop");
        var granted = new List<TypeInApp>();
        shop.BuyPackage += granted.Add;
        // Prices come back in the store's id order.
        Assert.Equal(new[] { "$1", "$2", "$3" }, shop.GetPrice());

        shop.OnClickBuyPackage(TypeInApp.Ammo_FirstAid);
        // In this stub an unpaid Buy raises no purchase, so nothing is granted.
        Assert.Empty(granted);

        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        // PurchasesPaid is static, so the finally resets it and restores the console for later
        // tests.
        IAPBase.PurchasesPaid = true;
        try
        {
            shop.OnClickBuyPackage(TypeInApp.Ammo_FirstAid);
        }
        finally
        {
            IAPBase.PurchasesPaid = false;
            Console.SetOut(console);
        }
        Assert.Equal(new[] { TypeInApp.Ammo_FirstAid }, granted);
        // The text st_guamme_Package is expected among what was written to the console during the
        // paid purchase.
        Assert.Contains("st_guamme_Package", log.ToString());
    }
}
