<Form>
  <Label Name="lblTitle" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Dtype" />
  <Button Name="__button1" Text="确定按钮点击处理事件" />
</Form>
