<Form xmlns:cc="CarpaClient.Controls">
  <TextLabel Name="startTime" />
  <TextLabel Name="endTime" />
  <TextLabel Name="Outstock" />
  <TextLabel Name="Instock" />
  <cc:RFGrid Name="grid" />
  <Button Name="__button1" Text="按单据日期升序排列" />
  <Button Name="__button2" Text="查单据" />
</Form>
