/*
 * Tests command dispatch and layout positioners. PrintHandler casts each command and target to the
 * types it handles and answers with a successful, failed or empty response, whose flag, message
 * and text are checked. The positioner tests give a fixed-size Box to VerticalPositioner. They
 * check that boxes stack top to bottom with a gap, that null entries are skipped, that the
 * column's bounds enclose its children, and how the centering helpers move a box within a range.
 */
using System;
using Common.CommandResponse.CommandHandlers;
using Common.CommandResponse.Commands;
using Common.CommandResponse.CommandTargets;
using Common.CommandResponse.Responses;
using Common.Positioners;
using Xunit;

namespace Tests.Common
{
	public class CommandTests
	{
		class Printer : CommandTarget { public string Printed = ""; }
		class Print : Command { public string Text; public Print(string text) { Text = text; } }
		class Status : CommandHandlerCommand { }

		// A handler that carries print commands to printers and answers status requests itself.
		class PrintHandler : ICommandHandlerTarget
		{
			/// <summary>
			/// A failed cast yields null, so a wrong command type or a null target gives a
			/// FailedResponse.
			/// </summary>
			public Response Send(Command command, CommandTarget target)
			{
				Print print = command as Print;
				Printer printer = target as Printer;
				if (print == null || printer == null)
					return new FailedResponse();
				printer.Printed += print.Text;
				return new SuccessfulResponse();
			}
			/// <summary>
			/// Any command that is not a Status, null included, gets a NoResponse.
			/// </summary>
			public Response Send(CommandHandlerCommand command) { return command is Status ? (Response)new SuccessfulResponse() : new NoResponse(); }
		}

		[Fact]
		public void HandlerSendsCommandsToTargetsAndAnswersWithResponses()
		{
			PrintHandler handler = new PrintHandler();
			Printer printer = new Printer();
			Response ok = handler.Send(new Print("hello"), printer);
			Assert.True(ok.Successful);
			Assert.Equal("hello", printer.Printed);
			Assert.Equal("Successful: 'Successful'", ok.ToString());

			Response failed = handler.Send(new Print("x"), null);
			Assert.False(failed.Successful);
			Assert.Equal("FAILED: 'Failed'", failed.ToString());
			Assert.True(handler.Send(new Status()).Successful);
			Assert.Equal("No Response", handler.Send((CommandHandlerCommand)null).Message);
		}
	}

	public class PositionerTests
	{
		// A box of fixed size: placed where asked, clipped to the space available.
		class Box : PositionerBase
		{
			readonly int m_width, m_height;
			public Box(int width, int height) { m_width = width; m_height = height; }
			/// <summary>
			/// The far edges are clipped to the space available: box a at x 10 with width 30 gets
			/// MaximumX = min(40, 500) = 40.
			/// </summary>
			public override void SetPosition(int requestedX, int requestedY, int maxAvailableX, int maxAvailableY)
			{
				CurrentX = requestedX;
				CurrentY = requestedY;
				MaximumX = Math.Min(requestedX + m_width, maxAvailableX);
				MaximumY = Math.Min(requestedY + m_height, maxAvailableY);
			}
		}

		static string Bounds(IPositioner p)
		{
			int x, y, x2, y2;
			p.GetCurrentPosition(out x, out y, out x2, out y2);
			return x + "," + y + "-" + x2 + "," + y2;
		}

		[Fact]
		public void VerticalPositionerStacksItsPositionersWithGapsAndKeepsTheirBounds()
		{
			Box a = new Box(30, 10), b = new Box(50, 20), c = new Box(40, 5);
			VerticalPositioner column = new VerticalPositioner(5);
			column.Add(new IPositioner[] { a, b, null, c });
			// Trace with a gap of 5: a spans y 100–110, b starts at 115 and ends at 135, null is
			// skipped, and c starts at 140 and ends at 145. The column spans x 10–60, which is b's
			// right edge.
			column.SetPosition(10, 100, 500, 500);
			Assert.Equal("10,100-40,110", Bounds(a));
			Assert.Equal("10,115-60,135", Bounds(b));
			Assert.Equal("10,140-50,145", Bounds(c));
			Assert.Equal("10,100-60,145", Bounds(column));
			Assert.Equal(3, column.ToArray().Length);
		}

		[Fact]
		public void PositionersCenterWithinARange()
		{
			Box a = new Box(30, 10), b = new Box(50, 20);
			VerticalPositioner column = new VerticalPositioner(0);
			column.Add(a);
			column.Add(b);
			column.SetPosition(0, 0, 500, 500);
			// Each box is centered in 0–100: a (width 30) starts at (100−30)/2 = 35, and b (width
			// 50) starts at 25, while y stays the same.
			column.CenterAllHorizonally(0, 100);
			Assert.Equal("35,0-65,10", Bounds(a));
			Assert.Equal("25,10-75,30", Bounds(b));
			// Height 10 centered in 0–30 puts a at y 10–20.
			a.CenterVertically(0, 30);
			Assert.Equal("35,10-65,20", Bounds(a));
			Assert.Equal(30, a.GetWidth());
			Assert.Equal(10, a.GetHeight());
			// b is wider than the range 0–40, and the expected 0–40 shows it pinned to the range
			// instead of centered at −5.
			b.CenterHorizontally(0, 40);
			Assert.Equal("0,10-40,30", Bounds(b));
		}
	}
}
