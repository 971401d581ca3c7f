using System;
using OpenQA.Selenium;

namespace HomeTaxMaster
{
    /// <summary>
    /// Wait condition for WebDriverWait.Until: returning null makes the wait poll again, so the
    /// wait ends only once an alert is open.
    /// </summary>
    public sealed class MyExpectedConditions
    {
        private MyExpectedConditions() { }

        /// <summary>
        /// Checks to the Alert gets Precent on the web page and if not returns null.
        /// </summary>
        /// <returns>the Alert object.</returns>
        public static Func<IWebDriver, IAlert> AlertIsPresent()
        {
            return (driver) => {
                try
                {
                    return driver.SwitchTo().Alert();
                }
                catch (NoAlertPresentException)
                {
                    // Null rather than rethrowing keeps the wait polling instead of aborting.
                    return null;
                }
            };
        }
    }
}
