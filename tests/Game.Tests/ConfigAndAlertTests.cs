/*
 * Checks that Model.ModelStub splits config strings, that LoadXMLUtl.GetModelByID finds models or
 * falls back, and that a single alert appears and later goes away, with time moved only by Frames.
 */
using UnityEngine;
using Xunit;

public class ConfigAndAlertTests : GameTest
{
    [Fact]
    public void ModelStubSplitsRecordsAndFields()
    {
        // Records split on ';' and each record's fields on ','; an empty string leaves
        // SingleElements null.
        var stub = new Model.ModelStub("1,10;2,20");
        Assert.Equal(new[] { "1,10", "2,20" }, stub.AllElements);
        Assert.Equal(new[] { "2", "20" }, stub.SingleElements[1]);
        Assert.Null(new Model.ModelStub("").SingleElements);
    }

    [Fact]
    public void GetModelByIDFindsEndsAndMiddleAndGivesADefaultModelForAnUnknownId()
    {
        Model[] models = new Model[5];
        for (int i = 0; i < 5; i++) models[i] = new Model { ID = 10 + i * 10 };
        Model found = null;
        foreach (int id in new[] { 10, 20, 30, 40, 50 })
        {
            LoadXMLUtl.GetModelByID(models, id, ref found);
            Assert.Equal(id, found.ID);
        }
        // 35 falls between the stored 30 and 40, so nothing matches and the result is a default
        // model with ID -1.
        LoadXMLUtl.GetModelByID(models, 35, ref found);
        Assert.Equal(-1, found.ID);
    }

    [Fact]
    public void SingleAlertShowsItsTextThenLeavesAndIsRemovedThroughAlertRemove()
    {
        var template = new GameObject("alert");
        template.SetActive(false);
        var component = template.AddComponent<AlertComponent>();
        component.label = new GameObject("label").AddComponent<UILabel>();
        component.label.transform.parent = template.transform;
        component.background = template.AddComponent<UISprite>();
        var controller = new GameObject("alerts").AddComponent<AlertController>();
        controller.single = Engine.Prefab(template);
        Frames(1);

        Alert.ShowSingle("hello", 0.5f);
        Frames(1);
        AlertComponent shown = controller.GetComponentInChildren<AlertComponent>();
        Assert.Equal("hello", shown.label.text);
        // 120 frames at 1/60 s are 2 s, well past the 0.5 s the alert was shown for.
        Frames(120);
        // Uses == rather than Assert.Null so that UnityEngine.Object's equality counts the
        // destroyed alert as null.
        Assert.True(shown == null);
        Assert.Equal(0, controller.transform.childCount);
    }
}
