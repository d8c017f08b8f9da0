<Form>
  <TextEdit Name="name" />
  <NumberEdit Name="xf" />
  <NumberEdit Name="jf" />
  <TextEdit Name="bz" />
  <DropDownEdit Name="TimeLimitDrop" />
  <DropDownEdit Name="ValueDrop" />
  <NumberEdit Name="TextDay" />
  <DateEdit Name="Date" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
