// Stand-in for SeleniumExtras.WaitHelpers.ExpectedConditions (the package DotNetSeleniumExtras.WaitHelpers
// is not served here): the wait conditions the screens call, on Selenium's own API. Each returns null or
// throws a NotFoundException while the condition is not met, so WebDriverWait.Until polls again.
using System;
using OpenQA.Selenium;

namespace SeleniumExtras.WaitHelpers
{
    public sealed class ExpectedConditions
    {
        private ExpectedConditions() { }

        public static Func<IWebDriver, IWebElement> ElementExists(By locator)
        {
            return driver => driver.FindElement(locator);
        }

        public static Func<IWebDriver, IWebElement> ElementToBeClickable(By locator)
        {
            return driver =>
            {
                try
                {
                    var element = driver.FindElement(locator);
                    return element.Displayed && element.Enabled ? element : null;
                }
                catch (StaleElementReferenceException)
                {
                    return null;
                }
            };
        }

        public static Func<IWebDriver, IWebDriver> FrameToBeAvailableAndSwitchToIt(By locator)
        {
            return driver =>
            {
                try
                {
                    return driver.SwitchTo().Frame(driver.FindElement(locator));
                }
                catch (NoSuchFrameException)
                {
                    return null;
                }
            };
        }

        public static Func<IWebDriver, IAlert> AlertIsPresent()
        {
            return driver =>
            {
                try
                {
                    return driver.SwitchTo().Alert();
                }
                catch (NoAlertPresentException)
                {
                    return null;
                }
            };
        }
    }
}
