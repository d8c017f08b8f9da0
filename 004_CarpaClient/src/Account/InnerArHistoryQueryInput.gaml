<Form>
  <Label Name="lblTitle" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="stypeFullName" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="dstypeFullName" />
  <Button Name="__button1" Text="查询按钮操作" />
</Form>
