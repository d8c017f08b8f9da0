<Form>
  <XWSelectorEdit Name="etypeFullName" />
  <Button Name="Ok" Text="确认" />
</Form>
