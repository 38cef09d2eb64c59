/*
 * Each test wraps a ButtonDemoConnectionPoints, which serves as both the container and its only
 * connection point, in an _IButtonDemoEvents_EventProvider. Subscribing through
 * _IButtonDemoEvents_Event should advise a sink on that point. control.Click then calls Clicked on
 * every advised sink, so the click count shows how many sinks are connected.
 */
namespace AxDemoLib.Tests
{
    using AxDemoLib.Stubs;
    using Xunit;
    
    
    /// <summary>
    /// Clicked through _IButtonDemoEvents_Event, as the runtime routes it for a COM ButtonDemo, on a
    /// provider made over the stand-in for the control's connection points.
    /// </summary>
    public class EventProviderTests
    {
        
        [Fact]
        public void Subscribing_AdvisesOnTheButtonDemoEventsPoint_AndAClickCallsTheHandler()
        {
            ButtonDemoConnectionPoints control = new ButtonDemoConnectionPoints();
            _IButtonDemoEvents_Event events = new _IButtonDemoEvents_EventProvider(control);
            int clicks = 0;
            
            events.Clicked += () => clicks++;
            control.Click();
            
            Assert.Equal(1, clicks);
        }
        
        [Fact]
        public void Removing_TakesOneSinkOfAMatchingHandler_AndIgnoresAHandlerNeverAdded()
        {
            ButtonDemoConnectionPoints control = new ButtonDemoConnectionPoints();
            _IButtonDemoEvents_Event events = new _IButtonDemoEvents_EventProvider(control);
            int clicks = 0;
            _IButtonDemoEvents_ClickedEventHandler handler = () => clicks++;
            
            // Removing before any add should be a no-op that throws nothing, since no sink exists
            // yet.
            events.Clicked -= handler;
            events.Clicked += handler;
            // Adding the same delegate twice gives two sinks, so one click counts twice.
            events.Clicked += handler;
            // A new lambda is not equal to handler, so this removal should match no sink and leave
            // both in place.
            events.Clicked -= () => { };
            control.Click();
            Assert.Equal(2, clicks);
            
            // One -= takes off only one of the two matching sinks, so the next click adds 1,
            // taking clicks from 2 to 3.
            events.Clicked -= handler;
            control.Click();
            Assert.Equal(3, clicks);
        }
        
        [Fact]
        public void Dispose_UnadvisesEveryRemainingSink()
        {
            ButtonDemoConnectionPoints control = new ButtonDemoConnectionPoints();
            _IButtonDemoEvents_EventProvider provider = new _IButtonDemoEvents_EventProvider(control);
            _IButtonDemoEvents_Event events = provider;
            int clicks = 0;
            events.Clicked += () => clicks++;
            events.Clicked += () => clicks++;
            
            // Dispose is expected to unadvise both cookies, taking them out of the control's
            // dictionary, so Click finds no sink and clicks stays 0.
            provider.Dispose();
            control.Click();
            
            Assert.Equal(0, clicks);
        }
    }
}
