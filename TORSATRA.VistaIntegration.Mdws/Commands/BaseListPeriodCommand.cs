/*
 * Limits a list command to a date period. GetScreen returns the screen that a ScreenPeriodBuilder
 * builds from StartDate and EndDate, and each subclass sets up that builder in
 * InitScreenPeriodBuilder.
 */
using System;
using Mdws2ORM;
using TORSATRA.VistaIntegration.Data;

namespace TORSATRA.VistaIntegration.Mdws.Commands
{
    public abstract class BaseListPeriodCommand<T> : BaseListCommand<T> where T : class
    {
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        protected abstract void InitScreenPeriodBuilder(ScreenPeriodBuilder screenPeriodBuilder);

        protected string GetPeriodScreen()
        {
            return screenPeriodBuilder.Build(StartDate, EndDate);
        }

        protected override string GetScreen()
        {
            return GetPeriodScreen();
        }

        private ScreenPeriodBuilder screenPeriodBuilder = new ScreenPeriodBuilder();

        public BaseListPeriodCommand()
        {
            // The field initializer has already created the builder, but this virtual call runs
            // the subclass override before the subclass's own constructor body.
            InitScreenPeriodBuilder(screenPeriodBuilder);
        }
    }
}
