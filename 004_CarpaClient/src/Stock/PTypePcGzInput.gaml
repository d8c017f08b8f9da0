<Form>
  <DateEdit Name="startTime" />
  <DateEdit Name="endTime" />
  <HPanel Name="stypePanel" />
  <HPanel Name="goodsnumber" />
  <Button Name="__button1" Text="确认" />
</Form>
