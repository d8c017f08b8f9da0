<Form>
  <TextEdit Name="bfullnamex" />
  <XWSelectorEdit Name="btypeFullName" />
  <Button Name="__button1" Text="确定" />
</Form>
