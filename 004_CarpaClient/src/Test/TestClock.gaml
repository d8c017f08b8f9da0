<Form xmlns:cc="CarpaClient.Controls">
  <Button Name="__button1" Text="显示的时钟隐藏" />
  <cc:ClockControl Name="clock1" />
  <cc:ClockControl Name="clock2" />
</Form>
