/*
 * Checks the generated Thrift messages and the MessageFactory that maps each message class to a
 * short type code. The tests cover a full round trip through serialize and create, the skipping of
 * unknown or mistyped fields on read, the whole code table, and dispatch by message class in
 * MessageCracker.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Lantevan.JallaBex.Messages;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.jallabex.protocol.Logon;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

public class ProtocolTests
{
	/// <summary>
	/// Builds a car that fills lists, sets, a map and a nested struct, with values near type limits
	/// such as a negative colour and the byte 250. The round trip then covers each container kind.
	/// </summary>
	private static CarInfo Car(string uuid, short type)
	{
		CarInfo car = new CarInfo
		{
			Uuid = uuid, Type = type, Color = -7, DecalId = 3, LicenseText = "LV-01",
			Level = new List<byte> { 1, 250 },
			EngineTAdd = new List<double> { 0.5, -1.25 },
			Colors = new THashSet<int>(), FitCpnt = new THashSet<CarComponent>(),
			OptimizeAttributeAddMap = new Dictionary<CarAssembly, double> { { CarAssembly.Engine, 2.5 }, { CarAssembly.Nitro, 0.1 } },
			AssemblyDeliverInfos = new AssemblyDeliverInfos(),
			CarStatus = CarStatus.Delivered,
		};
		car.Colors.Add(0xff00ff);
		car.FitCpnt.Add(CarComponent.Fender);
		return car;
	}

	[Fact]
	public void AResponseInitWithTwoCarsComesBackEqualThroughTheFactory()
	{
		ResponseInit init = new ResponseInit
		{
			Garage = new ResponseGarage { Cars = new List<CarInfo> { Car("a-1", 12), Car("b-2", 300) }, EquipedCarId = 12 },
			HasTaskCompleted = true,
			HasUserDaySort = new List<bool> { true, false },
		};
		MessageFactory factory = new MessageFactory();
		byte[] bytes = factory.serialize(init);
		ResponseInit back = (ResponseInit)factory.create(factory.getIndex(init), bytes);

		// The code for ResponseInit is pinned, so a change in the factory's table shows up here.
		Assert.Equal(1245, factory.getIndex(init));
		Assert.Equal(2, back.Garage.Cars.Count);
		CarInfo car = back.Garage.Cars[1];
		Assert.Equal("b-2", car.Uuid);
		Assert.Equal(300, car.Type);
		Assert.Equal(-7, car.Color);
		Assert.Equal(new List<byte> { 1, 250 }, car.Level);
		Assert.Equal(new List<double> { 0.5, -1.25 }, car.EngineTAdd);
		Assert.Contains(0xff00ff, car.Colors);
		Assert.Contains(CarComponent.Fender, car.FitCpnt);
		Assert.Equal(2.5, car.OptimizeAttributeAddMap[CarAssembly.Engine]);
		Assert.Equal(CarStatus.Delivered, car.CarStatus);
		Assert.NotNull(car.AssemblyDeliverInfos);
		Assert.True(back.HasTaskCompleted);
		Assert.Equal(new List<bool> { true, false }, back.HasUserDaySort);
		// A field never set stays unset after the trip, and serializing the copy again must give
		// the same bytes.
		Assert.False(back.__isset.user);
		Assert.Equal(bytes, factory.serialize(back));
	}

	[Fact]
	public void UnknownFieldsAndFieldsOfTheWrongTypeAreSkipped()
	{
		// One stream serves as both the transport's input and its output. The struct is written by
		// hand, with uid as a string instead of its declared type and an extra field 9 that
		// LogonResponse does not declare.
		MemoryStream m = new MemoryStream();
		TProtocol o = new TCompactProtocol(new TStreamTransport(m, m));
		o.WriteStructBegin(new TStruct("LogonResponse"));
		o.WriteFieldBegin(new TField("uid", TType.String, 1));
		o.WriteString("not a number");
		o.WriteFieldEnd();
		o.WriteFieldBegin(new TField("extra", TType.List, 9));
		o.WriteListBegin(new TList(TType.Struct, 1));
		new BindDetail { FacebookCode = "x" }.Write(o);
		o.WriteListEnd();
		o.WriteFieldEnd();
		o.WriteFieldBegin(new TField("errMsg", TType.String, 2));
		o.WriteString("ok");
		o.WriteFieldEnd();
		o.WriteFieldStop();
		o.WriteStructEnd();

		m.Position = 0;
		LogonResponse rsp = new LogonResponse();
		rsp.Read(new TCompactProtocol(new TStreamTransport(m, m)));
		Assert.False(rsp.__isset.uid);
		Assert.Equal(0, rsp.Uid);
		Assert.Equal("ok", rsp.ErrMsg);
		// The reader must consume the skipped list, its nested struct and the stop field, and end
		// exactly at the end of the stream.
		Assert.Equal(m.Length, m.Position);
	}

	[Fact]
	public void EveryCodeOfTheFactoryTableCreatesTheClassOfThatName()
	{
		MessageFactory factory = new MessageFactory();
		// The private table of class names to codes is read by reflection; 528 entries are
		// expected.
		var table = (Dictionary<string, short>)typeof(MessageFactory).GetField("indexDict", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(factory);
		Assert.Equal(528, table.Count);
		foreach (KeyValuePair<string, short> entry in table)
		{
			// A single zero byte is a Thrift compact stop field, that is, an empty struct. Every
			// code must create its class from it and map back to the same code.
			TBase msg = factory.create(entry.Value, new byte[] { 0 });
			Assert.True(msg != null && msg.GetType().ToString() == entry.Key, entry.Key + " " + entry.Value);
			Assert.Equal(entry.Value, factory.getIndex(msg));
		}
	}

	/// <summary>
	/// Overrides only the ResponseInit handler and records the object passed with the message.
	/// Dispatching any other class is expected to leave it null.
	/// </summary>
	private class InitHandler : MessageCracker
	{
		public object got;
		public InitHandler() : base(new MessageFactory()) { }
		public override void onMessage(ResponseInit msg, object obj) { got = obj; }
	}

	[Fact]
	public void DispatchHandsAMessageToTheOverrideOfItsClass()
	{
		InitHandler handler = new InitHandler();
		handler.dispatch(new ResponseGarage(), "garage");
		Assert.Null(handler.got);
		handler.dispatch(new ResponseInit(), "init");
		Assert.Equal("init", handler.got);
	}
}
