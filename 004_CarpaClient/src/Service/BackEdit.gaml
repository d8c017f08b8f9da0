<Form>
  <HiddenField Name="hdSubNo" />
  <DropDownEdit Name="OpTypeID" />
  <NumberEdit Name="backDays" />
  <NumberEdit Name="backMaxDays" />
  <NumberEdit Name="backInRate" />
  <NumberEdit Name="backOutRate" />
  <TextEdit Name="Comment" />
  <Button Name="__button1" Text="保存数据" />
</Form>
